/*
 * Holds GameManager's mode entry points, the sub-challenge coin rewards and the IPL server
 * traffic, plus small callback and string helper types. The mode loaders set DataPrefix ("Q", "T",
 * "H", "W", "IPL"), clear the other mode flags and choose the next GAME_STATE from the coin
 * balance. IPL data goes through the App42 ServiceAPI held in sp. SaveData writes a JSON document
 * built from PlayerPrefs into a per-day collection named after "currentDateFromServer";
 * DataFetcher reads documents by "id"; map-reduce queries deliver per-team totals to ParserHelper
 * through MapReduceResponse. Reads that need the player's identity first reload ConstantUserLogin
 * from the saved server login prefs.
 */
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.user;
using whoIsNext;

public partial class GameManager : MonoBehaviour
{


    /// <summary>
    /// App42 callback for one map-reduce query. Each success zeroes
    /// ParserHelper.totalTournamentScore, clears the dictionary that matches the request so results
    /// do not pile up across calls, then lets ParserHelper.GetParse fill it. Parse exceptions are
    /// only logged. TOURNAMENTTOTALSCORE clears no dictionary.
    /// </summary>
    public class MapReduceResponse : App42CallBack
    {
        /// <summary>
        /// Fixed at construction, one instance per query, so two queries sent together each clear
        /// and fill their own store.
        /// </summary>
        TypeOfMapReduceRequest mapRequest;
        public MapReduceResponse(TypeOfMapReduceRequest newMapRequest)
        {
            mapRequest = newMapRequest;
        }
        public void OnSuccess(object response)
        {
            ParserHelper.totalTournamentScore = 0;
            switch (mapRequest)
            {
                case TypeOfMapReduceRequest.TOTALDAILYRUNS:
                    ParserHelper.DataOfDailyRunsForTeam.Clear();
                    break;

                case TypeOfMapReduceRequest.TOTALSUPPORTER:
                ParserHelper.DataOfSuppoterCount.Clear();
                    break;
                
            }

            try
            {
                ParserHelper.GetParse(response, mapRequest);
            }
            catch (Exception ex)
            {
                Debug.Log("exception e" + ex.Message);
            }
        }

        public void OnException(Exception e)
        {

        }
    }




    /// <summary>
    /// Shared App42 service handle passed to every SaveData, DataFetcher and Downloader in this
    /// file. FindObjectByMapReduce calls BuildStorageService on it, so it must be set before any of
    /// these server calls.
    /// </summary>
    public static ServiceAPI sp = null;
    private static GameManager _instance = null;

    public static string confirmPassword = string.Empty;
    /// <summary>
    /// While true, MainMenu returns without drawing; the weekly button sets it.
    /// </summary>
    public static bool isPredictionMode = false;
    /// <summary>
    /// True while a popup owns the screen; the login screen draws its buttons inactive while it is
    /// set.
    /// </summary>
    public static bool isPop = false;

        /// <summary>
        /// Maps team name to flag. It is static, so a flag that Loader requested once is reused and
        /// never requested again for the same name.
        /// </summary>
        public static Dictionary<string, TeamFlag> T20_Teams = new Dictionary<string, TeamFlag>();
        /// <summary>
        /// Set while a login request is pending; the login screen keeps its buttons inactive until
        /// it clears.
        /// </summary>
        public static bool isTryToConnectServer = false;

        /// <summary>
        /// Adds a star bonus for sub-challenges SC1_Four to SC1_Nine. The else-if chain tests value
        /// 1 across all six counters, then 2, then 3, so the lowest matching value decides. For
        /// example, Four=1 and Nine=3 gives +500, not +1500, and all counters at 0 add nothing.
        /// Each met objective sets its coin field to 500; that value is assigned, not added to
        /// Total_Coins, here.
        /// </summary>
        private void Group_2_SubChallenges()
        {
            InGamecontroller inGame = InGamecontroller.SharedInstance;

            if (inGame.SC1_Four_StarCounter == 1 || inGame.SC1_Five_StarCounter == 1 || inGame.SC1_Six_StarCounter == 1
                || inGame.SC1_Seven_StarCounter == 1 || inGame.SC1_Eight_StarCounter == 1 || inGame.SC1_Nine_StarCounter == 1)
            {
                Total_Coins += 500;
            }
            else if (inGame.SC1_Four_StarCounter == 2 || inGame.SC1_Five_StarCounter == 2 || inGame.SC1_Six_StarCounter == 2
                || inGame.SC1_Seven_StarCounter == 2 || inGame.SC1_Eight_StarCounter == 2 || inGame.SC1_Nine_StarCounter == 2)
            {
                Total_Coins += 1000;
            }
            else if (inGame.SC1_Four_StarCounter == 3 || inGame.SC1_Five_StarCounter == 3 || inGame.SC1_Six_StarCounter == 3
                || inGame.SC1_Seven_StarCounter == 3 || inGame.SC1_Eight_StarCounter == 3 || inGame.SC1_Nine_StarCounter == 3)
            {
                Total_Coins += 1500;
            }

            if (inGame.primaryObj)
                primaryCoins = 500;
            if (inGame.secondaryObj1)
                secondary1Coins = 500;
            if (inGame.secondaryObj2)
                secondary2Coins = 500;
        }

        /// <summary>
        /// Same scheme for SC1_Ten to SC1_Fifteen: 1, 2 or 3 stars add 1000, 2000 or 3000, and each
        /// met objective field is set to 1000.
        /// </summary>
        private void Group_3_SubChallenges()
        {
            InGamecontroller inGame = InGamecontroller.SharedInstance;

            if (inGame.SC1_Ten_StarCounter == 1 || inGame.SC1_Eleven_StarCounter == 1 || inGame.SC1_Tweleve_StarCounter == 1
                || inGame.SC1_Thirteen_StarCounter == 1 || inGame.SC1_Fourteen_StarCounter == 1 || inGame.SC1_Fifteen_StarCounter == 1)
            {
                Total_Coins += 1000;
            }
            else if (inGame.SC1_Ten_StarCounter == 2 || inGame.SC1_Eleven_StarCounter == 2 || inGame.SC1_Tweleve_StarCounter == 2
                || inGame.SC1_Thirteen_StarCounter == 2 || inGame.SC1_Fourteen_StarCounter == 2 || inGame.SC1_Fifteen_StarCounter == 2)
            {
                Total_Coins += 2000;
            }
            else if (inGame.SC1_Ten_StarCounter == 3 || inGame.SC1_Eleven_StarCounter == 3 || inGame.SC1_Tweleve_StarCounter == 3
                || inGame.SC1_Thirteen_StarCounter == 3 || inGame.SC1_Fourteen_StarCounter == 3 || inGame.SC1_Fifteen_StarCounter == 3)
            {
                Total_Coins += 3000;
            }

            Debug.Log(" **********Group_3_SubChallengess");

            if (inGame.primaryObj)
                primaryCoins = 1000;
            if (inGame.secondaryObj1)
                secondary1Coins = 1000;
            if (inGame.secondaryObj2)
                secondary2Coins = 1000;
        }

        /// <summary>
        /// Resumes the mode named by DataPrefix when that mode's selection pref is 1. Quick match
        /// needs 100 coins and tournament needs 1000, otherwise the player goes to MAIN_MENU. Fun
        /// mode ("H") starts at once. Both the prefix and its flag must match; for example, "Q"
        /// with QuickMatchSelected 0 changes nothing.
        /// </summary>
        public void LoadSelectedPlayMode()
        {
            if (DataPrefix.Equals("Q") && PlayerPrefs.GetInt("QuickMatchSelected") == 1)
            {

                DataPrefix = "Q";
                isInsufficientBal2 = false;
                IngameFlag = false;
                isVunglePlayedForFreeCoins = false;
                isFunMode = false;
                isPlayingWeekly_Tournament = false;
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                isPlayingIPL = false;
                if (Total_Coins >= 100)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
                }
                else
                {

                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                }


            }
            else if (DataPrefix.Equals("T") && PlayerPrefs.GetInt("TournamentSelected") == 1)
            {
                DataPrefix = "T";
                isInsufficientBal2 = false;
                IngameFlag = false;
                isVunglePlayedForFreeCoins = false;
                isPlayingWeekly_Tournament = false;
                isFunMode = false;
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                isPlayingIPL = false;
                ResetBets();
                if (Total_Coins >= 1000)
                {
                    isPlayingTournament = true;
                    PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
                    PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
                    PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
                    //0 means tournamentSelectionScreen not showed else this IntValue is more than zero
                    if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
                    {
                        Tournament_PopUp_Flag = false;
                        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
                    }
                    else
                    {
                        // With the jump unlocked, setJumpToSemiFinal_From_Menu runs before
                        // setTournamentParameters, so the round check below sees its result.
                        if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                            setJumpToSemiFinal_From_Menu();

                        setTournamentParameters();
                        Tournament_PopUp_Flag = true;
                        // Rounds before SEMI_FINAL (compared as ints) show the group points table;
                        // semifinal and later go to the team match screen.
                        if (SharedInstance.playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                        }
                        else
                        {

                            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                        }
                    }

                }
                else
                {

                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                }

            }
            else if (DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET") == 1)
            {
                DataPrefix = "H";
                isVunglePlayedForFreeCoins = false;
                isPlayingWeekly_Tournament = false;
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                isPlayingTournament = false;
                isPlayingIPL = false;
                isInsufficientBal2 = false;
                IngameFlag = false;
                setFunModeParameters();
            }

        }

        /// <summary>
        /// Weekly mode needs 5000 coins. With enough, it opens TERMS with isAcceptedTerms reset, so
        /// the terms must be accepted again on every entry; otherwise it stays on MAIN_MENU. The
        /// mode flags are set in both cases.
        /// </summary>
        public void LoadWeeklyTournament()
        {
            DataPrefix = "W";

            isVunglePlayedForFreeCoins = false;
            IngameFlag = false;
            isFunMode = false;
            isPlayingTournament = false;
            isPlayingWeekly_Tournament = true;
            PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
            isPlayingIPL = false;
            if (Total_Coins >= 5000)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.TERMS);
                isAcceptedTerms = false;

            }
            else
            {

                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
        }
        /// <summary>
        /// Switches to IPL mode without any coin check and returns to MAIN_MENU;
        /// isPlayingWeekly_Tournament is also written to prefs as 0.
        /// </summary>
        public void LoadIPL_Tournament()
        {
            DataPrefix = "IPL";

            isVunglePlayedForFreeCoins = false;
            IngameFlag = false;
            isFunMode = false;
            isPlayingTournament = false;
            isPlayingWeekly_Tournament = false;
            PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
            isPlayingIPL = true;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        public void UpdateTimeFromServer()
        {

            CustomCode cc = CustomClassManager.GetCustomCodeInstance();

        }
    
        public void GetTimeTableOfIPL()
        {

        }

        /// <summary>
        /// Starts two asynchronous map-reduce queries over today's daily collection. The first
        /// emits 1 per document and sums per registeredTeam, giving supporters per team; the second
        /// sums dailyRuns per registeredTeam. Results arrive later through MapReduceResponse; only
        /// exceptions thrown while sending are caught here.
        /// </summary>
        public void CallMapRequest()
        {
            try
            {
                SharedInstance.FindObjectByMapReduce("function map(){ emit(this.registeredTeam,1);}", "function sum(registeredTeam, count){        return Array.sum(count);}", GameManager.TypeOfMapReduceRequest.TOTALSUPPORTER);
                SharedInstance.FindObjectByMapReduce("function map(){ emit(this.registeredTeam,this.dailyRuns);}", "function sum(registeredTeam, dailyRuns){        return Array.sum(dailyRuns);}", TypeOfMapReduceRequest.TOTALDAILYRUNS);

            }
            catch (Exception exp)
            {
                Debug.Log("Exception occur" + exp.Message);
            }
        }

        /// <summary>
        /// Start time of group A's match, taken by Loader from the day's match info.
        /// </summary>
        public static string GroupATeamTime
        {
            get;
            set;
        }

        /// <summary>
        /// Start time of group B's match, also set by Loader.
        /// </summary>
        public static string GroupBTeamTime
        {
            get;
            set;
        }

        public void CallBeforeSettingT20_FIXTURE_SCREEN()
        {

        }

        /// <summary>
        /// Coroutine that waits frame by frame until CustomCodeResponse.currentDateFromServer is
        /// neither null nor empty and isLoadIPLDATA is true, then loads the day's groups.
        /// isGroupTeamDataLoad is false while groups are copied and true afterwards, even when
        /// there is no match for the date.
        /// </summary>
        public IEnumerator Loader()
        {
            while (CustomCodeResponse.currentDateFromServer == string.Empty || CustomCodeResponse.currentDateFromServer == null || !isLoadIPLDATA)
            {
                yield return null;
            }

            // Runs only when the match table has an entry for the date saved in PlayerPrefs and
            // groupTeams is still empty, so a second run keeps the first groups.
            if (DataFetcher.FetchDataResponseOfIPL.matchDetails.ContainsKey(PlayerPrefs.GetString("currentDateFromServer")) && groupTeams.Count == 0)
            {
                isGroupTeamDataLoad = false;
                DataFetcher.FetchDataResponseOfIPL.MatchInfo match = DataFetcher.FetchDataResponseOfIPL.matchDetails[PlayerPrefs.GetString("currentDateFromServer")];
                groupTeams = match.teamsOFGroup;
                GroupATeamTime = match.GroupAStartTime;
                GroupBTeamTime = match.GroupBStartTime;

                // Teams at index 0 and 1 of each group get a TeamFlag registered before their
                // Downloader starts, so the entry exists in T20_Teams while the download runs. A
                // list shorter than two throws ArgumentOutOfRangeException.
                foreach (KeyValuePair<int, List<string>> entry in match.teamsOFGroup)
                {
                    if (!T20_Teams.ContainsKey(entry.Value[0]))
                    {
                        TeamFlag team = new TeamFlag();
                        T20_Teams.Add(entry.Value[0], team);
                        new Downloader(sp, entry.Value[0], team);

                    }

                    if (!T20_Teams.ContainsKey(entry.Value[1]))
                    {
                        TeamFlag team = new TeamFlag();
                        T20_Teams.Add(entry.Value[1], team);
                        new Downloader(sp, entry.Value[1], team);
                    }
                }

            }

            isGroupTeamDataLoad = true;

            // The fixture screen sits at 0 with two or more groups and is offset by 34.12 with one
            // group or none.
            if (groupTeams.Count > 1)
            {
                T20_FIXTURE_SCREEN_YPos = 0f;
            }
            else
            {
                T20_FIXTURE_SCREEN_YPos = 34.12f;
            }

            UpdateTimeFromServer();
        }
    #region IPL

    // The player's IPL day, as the logout builds it, without the logout.
    public void PostIPLDataToServer()
    {
        // Targets the same per-day collection as the other IPL reads and writes: the date with '/'
        // turned into '_', followed by "_IPLUSERDAILYDATA". Tosavedata stores a new document.
        SaveData data1IPL = new SaveData(sp, IPLDayJson(), dbName, ReplaceString(PlayerPrefs.GetString("currentDateFromServer")) + "_IPLUSERDAILYDATA");
        data1IPL.Tosavedata();
    }




    // The player's IPL runs under the player's id, where GetTotalRunsinIPLBYUSER reads them.
    public void PostTotalRunIplToServer()
    {
        Hashtable saveParameterIPL = new Hashtable();
        saveParameterIPL.Add("id", ConstantUserLogin.Uniqueid);
        saveParameterIPL.Add("total", IPL_TotalRuns);
        // Without a Uniqueid (no saved login), nothing is posted.
        if ((string)saveParameterIPL["id"] != string.Empty)
        {
            SaveData data1IPL = new SaveData(sp, MiniJSON.jsonEncode(saveParameterIPL), dbName, "IPLTOURNAMENTDATA");
            data1IPL.Tosavedata();
        }
    }

    /// <summary>
    /// Logout push of IPL state; it returns unless IPL is being played or "Registered" is "yes". If
    /// previousDayRegisteredTeam is set and equals realTeam_1 or realTeam_2, and realTeam_1 is not
    /// empty, "isUserGetReward" is set once before the reward post. That write also comes before
    /// IPLDayJson reads the flag. It then posts total runs and updates the day document with
    /// UpdateDataBaseForLogout.
    /// </summary>
    public void PostIPLDataForLogout()
    {


        if (!isPlayingIPL && PlayerPrefs.GetString("Registered") != "yes")
        {
            return;
        }

        if (PlayerPrefs.GetString("previousDayRegisteredTeam") != null && PlayerPrefs.GetString("previousDayRegisteredTeam") != string.Empty && DailyWinnerDetails.realTeam_1 != string.Empty)
        {
            if (PlayerPrefs.GetString("previousDayRegisteredTeam") == DailyWinnerDetails.realTeam_1 || PlayerPrefs.GetString("previousDayRegisteredTeam") == DailyWinnerDetails.realTeam_2)
            {
                if (PlayerPrefs.GetString("isUserGetReward") != "yes")
                {
                    PlayerPrefs.SetString("isUserGetReward", "yes");
                    SharedInstance.PostIPlDatForUserGetReward();
                }
            }
        }

        PostTotalRunIplToServer();
        SaveData data1IPL = new SaveData(sp, IPLDayJson(), dbName, ReplaceString(PlayerPrefs.GetString("currentDateFromServer")) + "_IPLUSERDAILYDATA");
        data1IPL.UpdateDataBaseForLogout();
    }

    /// <summary>
    /// Builds the JSON for the player's IPL day from PlayerPrefs. "yes" strings become booleans,
    /// counters are read as ints (0 when unset), and IPLBallsTypeList gets one entry per index up
    /// to the stored count. The values are then copied key by key into a Hashtable for
    /// MiniJSON.jsonEncode.
    /// </summary>
    string IPLDayJson()
    {
        PlayerDataIPLWithoutImage m_dataIPL = new PlayerDataIPLWithoutImage();
        m_dataIPL.registeredTeam = PlayerPrefs.GetString("registeredTeam");
        m_dataIPL.previousDayRegisteredTeam = PlayerPrefs.GetString("previousDayRegisteredTeam");

        // typeOfLogin comes from the in-memory FB flag, not from the pref.
        m_dataIPL.typeOfLogin = isLoginAsFacebookUser ? "facebookUser" : "CustomLogin";
        m_dataIPL.isUserRegistered = PlayerPrefs.GetString("Registered") == "yes" ? true : false;
        m_dataIPL.dailyRuns = PlayerPrefs.GetInt("IPLCurrentMatchRunsSET");

        m_dataIPL.isPlayedCurrentT20 = PlayerPrefs.GetString("isPlayedCurrentT20") == "yes" ? true : false;
        m_dataIPL.isUserGetReward = PlayerPrefs.GetString("isUserGetReward") == "yes" ? true : false;

        //for IPL Lose Mode
        m_dataIPL.iplPowerUps = PlayerPrefs.GetInt("IPLTotal_PowerUp");
        m_dataIPL.SelectedGroup = PlayerPrefs.GetInt("SelectedGroup");
        m_dataIPL.IPLgoodBallCnt = PlayerPrefs.GetInt("IPLgoodBallCnt");
        m_dataIPL.IPLisShowGameSaveDataPopup = PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup");
        m_dataIPL.IPLNoOfBallsThrown = PlayerPrefs.GetInt("IPLNoOfBallsThrown");
        m_dataIPL.IPLNoOfOversDone = PlayerPrefs.GetInt("IPLNoOfOversDone");
        m_dataIPL.IPLNoOfOversDoneSET = PlayerPrefs.GetInt("IPLNoOfOversDone");
        m_dataIPL.IPLWicketCount = PlayerPrefs.GetInt("IPLWicketCount");
        m_dataIPL.IPLWicketCountSET = PlayerPrefs.GetInt("IPLWicketCount");

        for (int i = 0; i < PlayerPrefs.GetInt("IPLBallsTypeList.Count"); i++)
        {
            m_dataIPL.IPLBallsTypeList.Add(PlayerPrefs.GetInt("IPLBallsTypeList.ToString()" + i));
        }
        m_dataIPL.IPLBallsTypeListCount = PlayerPrefs.GetInt("IPLBallsTypeList.Count");
        m_dataIPL.IPLTotalGameExtrasSET = PlayerPrefs.GetInt("IPLTotalGameExtrasSET");

        m_dataIPL.isTodayMatchLogin = PlayerPrefs.GetInt("isTodayMatchLogin");

        Hashtable saveParameterIPL = new Hashtable();
        saveParameterIPL.Add("registeredTeam", m_dataIPL.registeredTeam);
        saveParameterIPL.Add("previousDayRegisteredTeam", m_dataIPL.previousDayRegisteredTeam);
        saveParameterIPL.Add("typeOfLogin", m_dataIPL.typeOfLogin);
        saveParameterIPL.Add("isUserRegistered", m_dataIPL.isUserRegistered);
        saveParameterIPL.Add("id", m_dataIPL.id);
        saveParameterIPL.Add("userName", m_dataIPL.userName);
        saveParameterIPL.Add("dailyRuns", m_dataIPL.dailyRuns);
        saveParameterIPL.Add("isPlayedCurrentT20", m_dataIPL.isPlayedCurrentT20);
        saveParameterIPL.Add("isUserGetReward", m_dataIPL.isUserGetReward);
        saveParameterIPL.Add("iplPowerUps", m_dataIPL.iplPowerUps);
        saveParameterIPL.Add("SelectedGroup", m_dataIPL.SelectedGroup);
        saveParameterIPL.Add("IPLgoodBallCnt", m_dataIPL.IPLgoodBallCnt);
        saveParameterIPL.Add("IPLisShowGameSaveDataPopup", m_dataIPL.IPLisShowGameSaveDataPopup);
        saveParameterIPL.Add("IPLNoOfBallsThrown", m_dataIPL.IPLNoOfBallsThrown);
        saveParameterIPL.Add("IPLNoOfOversDone", m_dataIPL.IPLNoOfOversDone);
        saveParameterIPL.Add("IPLNoOfOversDoneSET", m_dataIPL.IPLNoOfOversDoneSET);
        saveParameterIPL.Add("IPLWicketCount", m_dataIPL.IPLWicketCount);
        saveParameterIPL.Add("IPLWicketCountSET", m_dataIPL.IPLWicketCountSET);
        saveParameterIPL.Add("IPLBallsTypeList", m_dataIPL.IPLBallsTypeList);
        saveParameterIPL.Add("IPLBallsTypeListCount", m_dataIPL.IPLBallsTypeListCount);
        saveParameterIPL.Add("IPLTotalGameExtrasSET", m_dataIPL.IPLTotalGameExtrasSET);
        saveParameterIPL.Add("isTodayMatchLogin", m_dataIPL.isTodayMatchLogin);


        return MiniJSON.jsonEncode(saveParameterIPL);
    }

    /* Count the number of document present in the IPL5000Scorer collection*/
    public int GetCountPostIPlFiveThousandList()
    {
        string username = string.Empty;
        // With a saved credit, the login ID is loaded into ConstantUserLogin and reused as the
        // unique id, as in the other IPL reads below.
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
            ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
            ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
            ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
            username = ConstantUserLogin.Uniqueid;
        }

        int count = 0;
        try
        {
            DataFetcher data = new DataFetcher(GameManager.sp, dbName, "IPL5000Scorer", "id", username);
            count = data.FetchNoOfDocumentIn5000IplLeaderBoard();
        }
        catch (Exception ex)
        {
            count = 11;
        }

        return count;
    }

    /// <summary>
    /// Adds the player to "IPL5000Scorer" once previous plus current IPL runs reach 5000. For
    /// example, 4200 + 900 = 5100 passes and 4200 + 700 = 4900 returns. The list is capped at 10
    /// documents. The stored total is always 5000 rather than the sum, and nothing is posted
    /// without a Uniqueid.
    /// </summary>
    public void PostIPlFiveThousandList()
    {

        if (PlayerPrefs.GetInt("UserPreviousIPlRuns") + PlayerPrefs.GetInt("IPLCurrentMatchRunsSET") < 5000)
        {
            return;
        }


        if (GetCountPostIPlFiveThousandList() >= 10)
        {
            return;
        }

        Hashtable saveParameterIPL = new Hashtable();
        saveParameterIPL.Add("total", 5000);
        saveParameterIPL.Add("id", ConstantUserLogin.Uniqueid);
        saveParameterIPL.Add("typeOfLogin", isLoginAsFacebookUser ? "facebookUser" : "CustomLogin");


        string jsonStringParameterIPL = MiniJSON.jsonEncode(saveParameterIPL);

        if ((string)saveParameterIPL["id"] != string.Empty)
        {
            SaveData data1IPL = new SaveData(sp, jsonStringParameterIPL, dbName, "IPL5000Scorer");
            data1IPL.Tosavedata();
        }
    }


    /// <summary>
    /// Starts the read of the 5000-run list for the saved login. The result is handled inside
    /// DataFetcher; only exceptions thrown while starting are logged.
    /// </summary>
    public void GetIPLfiveThousandScorerData()
    {
        string username = string.Empty;
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
            ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
            ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
            ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
            username = ConstantUserLogin.Uniqueid;
        }

        try
        {
            DataFetcher data = new DataFetcher(GameManager.sp, dbName, "IPL5000Scorer", "id", username);
            data.FetchFiveThousandIPLScorer();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Static read of the player's total IPL runs from "IPLTOURNAMENTDATA", the collection that
    /// PostTotalRunIplToServer writes.
    /// </summary>
    public static void GetTotalRunsinIPLBYUSER()
    {
        string username = string.Empty;
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
            ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
            ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
            ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
            username = ConstantUserLogin.Uniqueid;
        }

        try
        {
            DataFetcher data = new DataFetcher(GameManager.sp, dbName, "IPLTOURNAMENTDATA", "id", username);
            data.FetchTotalRunsByUserIPl();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    
    /// <summary>
    /// Replaces every '/' with '_' for use in collection names; for example, "1/2/3" becomes
    /// "1_2_3". A null text gives an empty string, because the StringBuilder constructor treats
    /// null as empty.
    /// </summary>
    public static string ReplaceString(string text)
    {
        StringBuilder sb = new StringBuilder(text);
        sb.Replace('/', '_');
        return sb.ToString();
    }

    /// <summary>
    /// Reads the player's document in today's daily collection. RetryToFetchIPLData repeats this
    /// call until UserIplResponse.isGetDailyIPLData is set.
    /// </summary>
    public void GetIPLDataFromServer()
    {
        string username = string.Empty;
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
            ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
            ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
            ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
            username = ConstantUserLogin.Uniqueid;
        }

        try
        {
            DataFetcher data = new DataFetcher(GameManager.sp, dbName, ReplaceString(PlayerPrefs.GetString("currentDateFromServer")) + "_IPLUSERDAILYDATA", "id", username);

            data.FetchUserIPLData();

        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public enum XtplRequestType
    {
        LIVE,
        SCORE,
        TIME,
    }
    /// <summary>
    /// Runs a map-reduce on today's daily collection and hands the result to a new
    /// MapReduceResponse for maprequest. A storage service is built from sp on every call.
    /// </summary>
    public void FindObjectByMapReduce(string mapFunction, string ReduceFunction, TypeOfMapReduceRequest maprequest)
    {
        StorageService storageService = GameManager.sp.BuildStorageService();
        storageService.MapReduce(GameManager.dbName, ReplaceString(PlayerPrefs.GetString("currentDateFromServer")) + "_IPLUSERDAILYDATA",
            mapFunction, ReduceFunction, new MapReduceResponse(maprequest));
    }



    /// <summary>
    /// Tells MapReduceResponse which ParserHelper store to clear and fill.
    /// </summary>
    public enum TypeOfMapReduceRequest
    {
        TOTALDAILYRUNS,
        TOTALSUPPORTER,
        TOURNAMENTTOTALSCORE,
    }

    /// <summary>
    /// Writes the same day JSON as IPLDayJson, using ToIplUserRewardsavedata. It returns unless IPL
    /// is being played and "Registered" is not exactly "no", so an unset "Registered" pref does not
    /// block it.
    /// </summary>
    public void PostIPlDatForUserGetReward()
    {
        if (!isPlayingIPL || PlayerPrefs.GetString("Registered") == "no")
        {
            return;
        }
        PlayerDataIPLWithoutImage m_dataIPL = new PlayerDataIPLWithoutImage();
        m_dataIPL.registeredTeam = PlayerPrefs.GetString("registeredTeam");
        m_dataIPL.previousDayRegisteredTeam = PlayerPrefs.GetString("previousDayRegisteredTeam");
        m_dataIPL.typeOfLogin = isLoginAsFacebookUser ? "facebookUser" : "CustomLogin";
        m_dataIPL.isUserRegistered = PlayerPrefs.GetString("Registered") == "yes" ? true : false;
        m_dataIPL.dailyRuns = PlayerPrefs.GetInt("IPLCurrentMatchRunsSET");

        m_dataIPL.isPlayedCurrentT20 = PlayerPrefs.GetString("isPlayedCurrentT20") == "yes" ? true : false;
        m_dataIPL.isUserGetReward = PlayerPrefs.GetString("isUserGetReward") == "yes" ? true : false;


        //for IPL Lose Mode
        m_dataIPL.iplPowerUps = PlayerPrefs.GetInt("IPLTotal_PowerUp");
        m_dataIPL.SelectedGroup = PlayerPrefs.GetInt("SelectedGroup");
        m_dataIPL.IPLgoodBallCnt = PlayerPrefs.GetInt("IPLgoodBallCnt");
        m_dataIPL.IPLisShowGameSaveDataPopup = PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup");
        m_dataIPL.IPLNoOfBallsThrown = PlayerPrefs.GetInt("IPLNoOfBallsThrown");
        m_dataIPL.IPLNoOfOversDone = PlayerPrefs.GetInt("IPLNoOfOversDone");
        m_dataIPL.IPLNoOfOversDoneSET = PlayerPrefs.GetInt("IPLNoOfOversDone");
        m_dataIPL.IPLWicketCount = PlayerPrefs.GetInt("IPLWicketCount");
        m_dataIPL.IPLWicketCountSET = PlayerPrefs.GetInt("IPLWicketCount");

        for (int i = 0; i < PlayerPrefs.GetInt("IPLBallsTypeList.Count"); i++)
        {
            m_dataIPL.IPLBallsTypeList.Add(PlayerPrefs.GetInt("IPLBallsTypeList.ToString()" + i));
        }
        m_dataIPL.IPLBallsTypeListCount = PlayerPrefs.GetInt("IPLBallsTypeList.Count");
        m_dataIPL.IPLTotalGameExtrasSET = PlayerPrefs.GetInt("IPLTotalGameExtrasSET");

        m_dataIPL.isTodayMatchLogin = PlayerPrefs.GetInt("isTodayMatchLogin");


        Hashtable saveParameterIPL = new Hashtable();
        saveParameterIPL.Add("registeredTeam", m_dataIPL.registeredTeam);
        saveParameterIPL.Add("previousDayRegisteredTeam", m_dataIPL.previousDayRegisteredTeam);
        saveParameterIPL.Add("typeOfLogin", m_dataIPL.typeOfLogin);
        saveParameterIPL.Add("isUserRegistered", m_dataIPL.isUserRegistered);
        saveParameterIPL.Add("id", m_dataIPL.id);
        saveParameterIPL.Add("userName", m_dataIPL.userName);
        saveParameterIPL.Add("dailyRuns", m_dataIPL.dailyRuns);
        saveParameterIPL.Add("isPlayedCurrentT20", m_dataIPL.isPlayedCurrentT20);
        saveParameterIPL.Add("isUserGetReward", m_dataIPL.isUserGetReward);
        saveParameterIPL.Add("iplPowerUps", m_dataIPL.iplPowerUps);
        saveParameterIPL.Add("SelectedGroup", m_dataIPL.SelectedGroup);
        saveParameterIPL.Add("IPLgoodBallCnt", m_dataIPL.IPLgoodBallCnt);
        saveParameterIPL.Add("IPLisShowGameSaveDataPopup", m_dataIPL.IPLisShowGameSaveDataPopup);
        saveParameterIPL.Add("IPLNoOfBallsThrown", m_dataIPL.IPLNoOfBallsThrown);
        saveParameterIPL.Add("IPLNoOfOversDone", m_dataIPL.IPLNoOfOversDone);
        saveParameterIPL.Add("IPLNoOfOversDoneSET", m_dataIPL.IPLNoOfOversDoneSET);
        saveParameterIPL.Add("IPLWicketCount", m_dataIPL.IPLWicketCount);
        saveParameterIPL.Add("IPLWicketCountSET", m_dataIPL.IPLWicketCountSET);
        saveParameterIPL.Add("IPLBallsTypeList", m_dataIPL.IPLBallsTypeList);
        saveParameterIPL.Add("IPLBallsTypeListCount", m_dataIPL.IPLBallsTypeListCount);
        saveParameterIPL.Add("IPLTotalGameExtrasSET", m_dataIPL.IPLTotalGameExtrasSET);

        saveParameterIPL.Add("isTodayMatchLogin", m_dataIPL.isTodayMatchLogin);

        string jsonStringParameterIPL = MiniJSON.jsonEncode(saveParameterIPL);


        SaveData data1IPL = new SaveData(sp, jsonStringParameterIPL, dbName, ReplaceString(PlayerPrefs.GetString("currentDateFromServer")) + "_IPLUSERDAILYDATA");
        data1IPL.ToIplUserRewardsavedata();

    }

    /// <summary>
    /// Waits 100 frames, then fetches. It fetches again at 7, 22 and 42 seconds after that first
    /// fetch, each time only if isGetDailyIPLData is still false, so there are at most four
    /// requests.
    /// </summary>
    IEnumerator RetryToFetchIPLData()
    {
        int wait = 0;

        while (wait < 100)
        {
            wait += 1;
            yield return null;
        }

        GetIPLDataFromServer();
        yield return new WaitForSeconds(7);
        if (!UserIplResponse.isGetDailyIPLData)
        {
            GetIPLDataFromServer();
        }

        yield return new WaitForSeconds(15);
        if (!UserIplResponse.isGetDailyIPLData)
        {
            GetIPLDataFromServer();
        }

        yield return new WaitForSeconds(20);
        if (!UserIplResponse.isGetDailyIPLData)
        {
            GetIPLDataFromServer();
        }

    }
    #endregion
    // Trackevent and eventCallback class are added for tracking the user activity upon the applciation. 

    public void Trackevent(string eventName)
    {
        // Requests eventTrackerUrl with query parameters for the event name, device identifier,
        // login email and application name. EventCallback only logs the outcome.
        this.Downloader(eventTrackerUrl + "?" + "event=" + eventName + "&deviceid=" + SystemInfo.deviceUniqueIdentifier + "&userid=" + ConstantUserLogin.emailId + "&application=" + "Cricket_Unlimited", new EventCallback());
    }

    #region challengeFriends
    private void onBragClicked()
    {
        Debug.Log("onBragClicked");
    }

    private void onChallengeClicked()
    {
        Debug.Log("onChallengeClicked");

        // The challenge branch needs runs from the current match and a friend ID; both branches
        // only log.
        if (CurrentMatchRuns != 0 && GameStateManager.FriendID != null)
        {
            string[] tags = new string[] { GameStateManager.FriendID };
            Debug.Log("onChallengeClicked   ifffffff");
        }
        else
        {
            Debug.Log("onChallengeClicked  elseeeeeeee ");
        }

    }

    #endregion


    /// <summary>
    /// Stores a popup text, its start time from realtimeSinceStartup (which keeps counting when
    /// Time.timeScale is 0) and its duration. Whatever reads these fields handles drawing and
    /// expiry.
    /// </summary>
    public void AddPopupMessage(string message, float duration)
    {
        this.popupMessage = message;
        this.popupTime = Time.realtimeSinceStartup;
        this.popupDuration = duration;
    }
}

/// <summary>
/// XTPLCallBack used by Trackevent: success logs the response bytes as Base64, and failure logs the
/// exception.
/// </summary>
public class EventCallback : XTPLCallBack
{

    public EventCallback()
    {
    }

    #region XTPLCallBack implementation

    public void OnSucess(byte[] result)
    {
        Debug.Log("the result sucessful event track" + Convert.ToBase64String(result));
    }

    public void OnException(Exception e)
    {
        Debug.Log("Exception in trackEvent " + e);
    }


    /// <summary>
    /// Required by XTPLCallBack; this class never sets it.
    /// </summary>
    public bool isDone
    {
        get;
        set;
    }

    #endregion
}


public static class StringExt
{
    /// <summary>
    /// Cuts a string to at most maxLength characters: ("abcdef", 3) gives "abc" and ("ab", 3) gives
    /// "ab". A null value throws NullReferenceException, and a negative maxLength throws
    /// ArgumentOutOfRangeException from Substring.
    /// </summary>
    public static string Truncate(this string value, int maxLength)
    {
        return value.Length <= maxLength ? value : value.Substring(0, maxLength);
    }

}

/// <summary>
/// App42 callback for a social request. Success casts the response to Social, which throws
/// InvalidCastException for any other type; failure does nothing.
/// </summary>
public class FBCallBack : App42CallBack
{

    public FBCallBack()
    {
    }

    public void OnSuccess(object response)
    {
        Social social = (Social)response;

    }

    public void OnException(Exception e)
    {

    }

}

#pragma warning restore 0168 // variable declared but not used.
#pragma warning restore 0219 // variable assigned but not used.
#pragma warning restore 0414 // private field assigned but not used.
