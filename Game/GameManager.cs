/*
 * Runs the menu, login and mode-launch screens of a cricket game, drawn with Unity's
 * immediate-mode GUI. Each screen method runs on every GUI pass and acts on a button in the same
 * call that draws it. Screens move the game on by calling GameStates.SetCurrent_State_TO, and the
 * mode launchers load the "InGame" scene. Login and sign-up pass the ConstantUserLogin fields to
 * the App42 user service with a callback object. They then poll UserResponse.isSuccesfulLogin on
 * later passes to finish the flow. State is shared through PlayerPrefs keys ("ServerLoginCredit",
 * "CheckFirstTimeForUser", "Initial_coin") and the optional loader at
 * IGameLoading._loadingmanager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Text.RegularExpressions;
using AssemblyCSharp;

public partial class GameManager : MonoBehaviour
{
    #region All Functions of this Script
    /// <summary>
    /// Terms screen with Disagree, a tick box and Agree; Agree only works once the tick box has set
    /// isAcceptedTerms.
    /// </summary>
    private void TermsCon()
    {
        gui.isBackKeyPressed = false;

        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.BG_TERMS);

        GUI.enabled = true;

        if (gui.Button(450, 219, 313, 23, IMAGE_TYPE.BTN_TERMS_NORMAL, IMAGE_TYPE.BTN_TERMS_ACTIVE, false))
        {
        }

        GUI.enabled = true;

        // Disagree leaves without accepting: it goes to the main menu, refreshes reward coin info
        // and hides the loader.
        if (gui.Button(585, 310, 158, 43, IMAGE_TYPE.BTN_DISAGREE_NORMAL, IMAGE_TYPE.BTN_DISAGREE_ACTIVE, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

            GetRewardCoinsInfo();

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }

        }

        // The tick mark and the invisible button below share the corner at (252, 217), so tapping
        // where the mark is drawn toggles it.
        if (isAcceptedTerms)
        {
            gui.DrawTexture(252, 217, 26, 25, IMAGE_TYPE.TEX_CHECKARROW);
        }

        GUI.enabled = true;

        // GUIContent.none with GUIStyle.none draws nothing and gives a bare hit area; each click
        // flips acceptance.
        if (GUI.Button(new Rect(252, 217, 50, 50), GUIContent.none, GUIStyle.none))
        {
            isAcceptedTerms = !isAcceptedTerms;
        }

        // This GUI.enabled value stays in force for the rest of the method, so Agree is greyed out
        // until the box is ticked.
        GUI.enabled = isAcceptedTerms;

        if (gui.Button(235, 310, 158, 43, IMAGE_TYPE.BTN_AGREE_NORMAL, IMAGE_TYPE.BTN_AGREE_ACTIVE, false))
        {
            // Clearing both LoadReward flags makes the reward picture and list load again for the
            // hall screen.
            CallCustomCode.customCode.CallTime();
            LoadReward.IsRewardPicLoad = false;
            LoadReward.IsRewardListLoad = false;

            // A scroll y of 166 sits just above the 167.54 offset where RewardManager's scroll
            // view content starts, so the list opens at its top.
            scrollPosition_leaderboard = new Vector2(0, 166);
            GameStates.SetCurrent_State_TO(GAME_STATE.REWARDHALL);

            if (IGameLoading._loadingmanager != null)
                IGameLoading._loadingmanager.SetLoader(true);

            GetRewardDatafromServer();

            // RewardList is replaced with an empty list before the fetch starts, so
            // RewardManager's Count > 0 checks skip the prize panel and leaderboard until entries
            // are added.
            RewardAPI.RewardList = new List<IReward>();
            InitRewardApi();
        }
    }

    /// <summary>
    /// Quick-challenge info screen: OK goes on to team selection, Back returns to the main menu.
    /// </summary>
    private void Terms_Quick_Challenges()
    {

        if (gui.Button(785, 566, 163, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
        }

        if (gui.Button(17.5f, 563.5f, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }


    }

    /// <summary>
    /// Sets up and starts a weekly-tournament match: ground 2, over index 5, player team slot 0
    /// against slot 1, with the player batting only. It clears isFunMode, isPlayingTournament and
    /// isPlayingIPL, and leaves isPlayingWeekly_Tournament and isPlayingQuickChallenges as they
    /// were.
    /// </summary>
    private void Weekly_Tournament()
    {

        GroundIndex = 2;
        OverIndex = 5;
        playerTeamIndex = 0;
        opponentTeamIndex = 1;

        isFunMode = false;
        isPlayingTournament = false;
        isPlayingIPL = false;


        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        // Weekly settings use keys with a "W" prefix: batting only, with the player batting.
        PlayerPrefs.SetInt("WisBattingOnly", 1);
        PlayerPrefs.SetInt("WisBowlingOnly", 0);
        PlayerPrefs.SetInt("WisBattingBowling", 0);
        PlayerPrefs.SetInt("WisPlayerBatting", 1);

        // DataPrefix is not assigned here, so the key uses whatever prefix is current.
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);

        // OverLimit comes from the OversLimit table at OverIndex, here entry 5.
        OverLimit = OversLimit[OverIndex];

        // Power-ups add up across weekly entries: each start adds 50 to the running total.
        Weekly_Total_PowerUp = Weekly_Total_PowerUp + 50;

        // Entry fee of 5000 coins. The only balance check shown is RewardManager's Total_Coins >=
        // 5000 gate, so 7200 coins become 2200 here. The value is stored under "Initial_coin" and
        // read back, so memory and storage agree.
        Total_Coins -= 5000;
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

        // The state is set before the scene load so the loaded scene sees INGAME.
        LoadLevel("InGame");
    }

    /// <summary>
    /// Sets up and starts an IPL match: ground 1, over index 3, slot 0 against slot 1. It clears
    /// every other mode flag, so only isPlayingIPL is true.
    /// </summary>
    private void Ipl_Tournament()
    {

        GroundIndex = 1;
        OverIndex = 3;
        playerTeamIndex = 0;
        opponentTeamIndex = 1;

        isFunMode = false;
        isPlayingTournament = false;
        isPlayingWeekly_Tournament = false;
        isPlayingIPL = true;
        isPlayingQuickChallenges = false;

        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        PlayerPrefs.SetInt("IPLisBattingOnly", 1);
        PlayerPrefs.SetInt("IPLisBowlingOnly", 0);
        PlayerPrefs.SetInt("IPLisBattingBowling", 0);
        PlayerPrefs.SetInt("IPLisPlayerBatting", 1);

        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        // Stores the number of overs from the overs table for the match scene to read under the
        // current prefix.
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);

        OverLimit = OversLimit[OverIndex];

        // IPL power-ups are reset to a fixed 30 for each match, unlike the weekly mode which adds
        // to a running total.
        IPL_Total_PowerUp = 30;
        PlayerPrefs.SetInt("IPLTotal_PowerUp", IPL_Total_PowerUp);
        IPL_Total_PowerUp = PlayerPrefs.GetInt("IPLTotal_PowerUp");

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

        LoadLevel("InGame");
    }

    /// <summary>
    /// Starts a quick-challenge match against the tournament opponent picked for the player's
    /// chosen team.
    /// </summary>
    private void Quick_Challenge_Mode()
    {
        // Set first so that every DataPrefix-based key written below goes under "QC".
        DataPrefix = "QC";

        // The integer overload of Random.Range excludes its upper bound, so the ground is 0, 1 or
        // 2.
        GroundIndex = UnityEngine.Random.Range(0, 3);

        OverIndex = 0;

        // Works out which group holds the chosen team. The stored int is 0 for Group A and 1
        // otherwise, the reverse of the bool, so code that reads "isPlayerInGroupA" must use that
        // meaning.
        if (Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
        {
            isPlayerInGroupA = true;
            PlayerPrefs.SetInt("isPlayerInGroupA", 0);
            playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        else
        {
            isPlayerInGroupA = false;
            PlayerPrefs.SetInt("isPlayerInGroupA", 1);
            // IndexOf returns -1 if the team is in neither group.
            playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }

        // The opponent is looked up by the team's name. The player always takes slot 0 and the
        // opponent keeps its tournament index as its team slot.
        TournamentOppenentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);

        playerTeamIndex = 0;

        opponentTeamIndex = TournamentOppenentTeamIndex;

        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        isFunMode = false;
        isPlayingTournament = false;
        isPlayingWeekly_Tournament = false;
        isPlayingIPL = false;
        isPlayingQuickChallenges = true;

        PlayerPrefs.SetInt("QCisBattingOnly", 1);
        PlayerPrefs.SetInt("QCisBowlingOnly", 0);
        PlayerPrefs.SetInt("QCisBattingBowling", 0);
        PlayerPrefs.SetInt("QCisPlayerBatting", 1);

        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);

        OverLimit = OversLimit[OverIndex];
        // Clears this match's coin counters and the free-coins ad flag so nothing carries over
        // from an earlier match.
        primaryCoins = 0;
        secondary1Coins = 0;
        secondary2Coins = 0;


        isVunglePlayedForFreeCoins = false;

        IngameFlag = false;

        isFunMode = false;
        isPlayingTournament = false;
        isPlayingIPL = false;
        isPlayingWeekly_Tournament = false;

        // Stores the current QC power-up count unchanged and reads it back.
        PlayerPrefs.SetInt("QCTotal_PowerUp", QC_Total_PowerUp);
        QC_Total_PowerUp = PlayerPrefs.GetInt("QCTotal_PowerUp");


        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

        LoadLevel("InGame");

    }

    /// <summary>
    /// Charges the quick-challenge entry fee by the option picked in the scroller. Options 0–2 cost
    /// 500, 3–8 cost 1000 and 9–14 cost 2500; any other value costs nothing. For example, option 4
    /// with 3000 coins leaves 2000, which is stored under "Initial_coin".
    /// </summary>
    private void Quick_Challenge_CoinsDeduction()
    {
        switch (SwipeScrollableObjects.currentSelectedOption)
        {
            case 0:
            case 1:
            case 2:
                Total_Coins -= 500;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                Total_Coins -= 1000;
                break;
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                Total_Coins -= 2500;
                break;
        }

        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }

    #region User API Code
    /// <summary>
    /// Starts an App42 login with the typed email and password and shows the loader. The result
    /// arrives through loginResponse, and CustomLoginPage picks up success by polling
    /// UserResponse.isSuccesfulLogin. Only exceptions thrown during the call itself are handled
    /// here.
    /// </summary>
    public void UserAuthentication()
    {

        if (IGameLoading._loadingmanager != null)
        {
            IGameLoading._loadingmanager.SetLoader(true);
        }

        UserLoginResponse loginResponse = new UserLoginResponse();
        if (loginResponse == null)
        {
            currentPopUp = POP_TYPE.EMAILISINVALID;
        }
        try
        {
            userService = sp.BuildUserService();
            userService.Authenticate(ConstantUserLogin.emailId, ConstantUserLogin.password, loginResponse);
        }
        catch (Exception e)
        {
            // A general server-login popup is set first; three known SDK messages then replace it
            // with a specific popup. Clearing isTryToConnectServer enables the login controls
            // again.
            currentPopUp = POP_TYPE.ISSUEWITHLOGINWITHSERVER;
            isTryToConnectServer = false;
            switch (e.Message.Trim())
            {
                case "EmailAddress is Not Valid":
                    currentPopUp = POP_TYPE.EMAILISINVALID;
                    break;
                case "UserName can not be blank":
                    currentPopUp = POP_TYPE.USERNAMENULL;
                    break;
                case "Password can not be blank":
                    currentPopUp = POP_TYPE.PASSWORDNULL;
                    break;
            }
        }
    }

    #endregion
    #region Custom Login
    /// <summary>
    /// Login screen. It takes credentials, starts authentication and, on a later pass, finishes the
    /// login once the success flag is seen.
    /// </summary>
    private void CustomLoginPage()
    {
        gui.isBackKeyPressed = false;
        loginstyle.fontSize = 40;
        loginstyle.normal.textColor = Color.white;

        // Fields and buttons are disabled while a popup is open or a request is running.
        GUI.enabled = !isPop && !isTryToConnectServer;

        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_SERVERLOGIN);

        gui.BeginGroup(0, 10, 718.7f, 640f);
        // Input fields are shown only until a login has been stored as successful ("yes").
        if (PlayerPrefs.GetString("ServerLoginCredit") != "yes")
        {
            ConstantUserLogin.emailId = gui.TextField(262.8f, 247.9f, 450.5f, 66.3f, ConstantUserLogin.emailId, loginstyle);
            ConstantUserLogin.password = gui.PasswordField(262.8f, 358, 450.5f, 66.3f, ConstantUserLogin.password, '*', loginstyle);
        }

        // Lowercased on every pass, so mixed-case input is stored and sent in lower case.
        ConstantUserLogin.emailId = ConstantUserLogin.emailId.ToLower();
        gui.EndGroup();


        GUI.enabled = !isPop && !isTryToConnectServer;

        if (gui.Button(272.2f, 452.12f, 193, 43, IMAGE_TYPE.BTN_SIGNUP_NORMAL, IMAGE_TYPE.BTN_SIGNUP_ACTIVE, false))
        {
            
            CleanUpSignUpPage();

            PlayerPrefs.SetString("ServerLoginCredit", "no");

            isTryToConnectServer = false;

            GameStates.SetCurrent_State_TO(GAME_STATE.SERVERSIGNUP);

            isPop = false;

        }

        if (gui.Button(503.4f, 452.12f, 193, 43, IMAGE_TYPE.BTN_SERVERLOGIN_NORMAL, IMAGE_TYPE.BTN_SERVERLOGIN_ACTIVE, false))
        {

            // The in-flight flag is set before the call so the controls lock at once. The
            // credentials are saved before the result is known, and Uniqueid is set to the email.
            isTryToConnectServer = true;

            UserAuthentication();

            PlayerPrefs.SetString("ServerLoginID", ConstantUserLogin.emailId);
            PlayerPrefs.SetString("ServerLoginpassword", ConstantUserLogin.password);

            ConstantUserLogin.Uniqueid = ConstantUserLogin.emailId;

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(true);
            }
        }

        // Success is found by polling. This block runs on the pass that sees the flag, then the
        // state change at the end moves off this screen.
        if (UserResponse.isSuccesfulLogin)
        {
            GUIManager.OnWelcome += WelcomeScreen;

            // Guests are not recorded. Other users are stored as "fb" or "custom" depending on how
            // they logged in.
            if (PlayerPrefs.GetInt("isLoginAsGuest") != 1)
            {
                string loggedInTo = (isLoginAsFacebookUser) ? "fb" : "custom";
                PlayerPrefs.SetString("isSucessfulLogin", loggedInTo);
            }

            isTryToConnectServer = false;

            if (IGameLoading._loadingmanager != null)
                IGameLoading._loadingmanager.SetLoader(false);

            GetRewardCoinsInfo();

            SetGameLevel();

            isTryToConnectServer = false;

            PlayerPrefs.SetString("ServerLoginCredit", "yes");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");

            // After login, the player's server data and reward data are fetched and the local data
            // is saved to the server.
            GetDataFromServer();
            GetCurrentPlayerRewarddata();
            SavePlayerDataToServer();

            // Players who have not earned the offer coins are sent to the grand-offer popup first.
            if (PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GRAND_OFFER_ADS_POPUP);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
        }

        GUI.enabled = !isPop & !isTryToConnectServer;

        // Back clears the credentials in memory and in PlayerPrefs, resets the login flags and
        // returns to the Facebook/login menu.
        if (gui.Button(83f, 545, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false))
        {

            ConstantUserLogin.emailId = string.Empty;
            ConstantUserLogin.password = string.Empty;

            PlayerPrefs.SetString("ServerLoginID", ConstantUserLogin.emailId);
            PlayerPrefs.SetString("ServerLoginpassword", ConstantUserLogin.password);
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
            PlayerPrefs.SetString("ServerLoginCredit", "no");

            currentPopUp = POP_TYPE.NONE;

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }

            isPop = false;
            isTryToConnectServer = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAINMENU_FBLOGIN);
        }
    }
    /// <summary>
    /// Sign-up screen with email, password, confirm password and username fields, plus Submit,
    /// Clear and Back.
    /// </summary>
    private void ServerSignup()
    {
        GUI.enabled = !isPop;

        loginstyle.fontSize = 40;
        loginstyle.normal.textColor = Color.white;

        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_SERVER_SIGNUP);
        gui.BeginGroup(0, 0, 430, 640);
        ConstantUserLogin.emailId = gui.TextField(88.9f, 322, 400, 66.3f, ConstantUserLogin.emailId, loginstyle);

        ConstantUserLogin.emailId = ConstantUserLogin.emailId.ToLower();

        gui.EndGroup();
        gui.BeginGroup(0, 0, 860, 640);
        ConstantUserLogin.password = gui.PasswordField(524.4f, 200, 584.8f, 66.3f, ConstantUserLogin.password, '*', loginstyle);
        gui.EndGroup();
        gui.BeginGroup(0, 10.18f, 860, 640);
        confirmPassword = gui.PasswordField(532.3f, 328f, 584.8f, 66.3f, confirmPassword, '*', loginstyle);
        gui.EndGroup();

        gui.BeginGroup(0, 0, 430, 300);
        ConstantUserLogin.userName = gui.TextField(88.9f, 196f, 400, 66.3f, ConstantUserLogin.userName, loginstyle);
        gui.EndGroup();



        GUI.enabled = !isTryToConnectServer && !isPop;

        if (gui.Button(405, 487.5f, 193, 43, IMAGE_TYPE.BTN_SUBMIT_NORMAL, IMAGE_TYPE.BTN_SUBMIT_ACTIVE, false))
        {

            // An empty username stops the submit before any request starts or the loader is shown.
            if (ConstantUserLogin.userName == string.Empty || ConstantUserLogin.userName == null)
            {
                currentPopUp = POP_TYPE.USERNAMENULL;
                return;
            }

            isTryToConnectServer = true;

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(true);
            }

            // If the passwords do not match, the mismatch popup is shown and no server check runs.
            if (confirmPassword != ConstantUserLogin.password)
            {
                currentPopUp = POP_TYPE.PASSWORDMISMATCH;
            }
            else
            {

                try
                {
                    isTryToConnectServer = true;
                    // A server-side validity check runs first. Unlike UserAuthentication, an
                    // unmatched exception message sets no popup.
                    GetDataFromServerForSignUpValidity();
                }
                catch (Exception e)
                {
                    isTryToConnectServer = false;
                    switch (e.Message.Trim())
                    {
                        case "EmailAddress is Not Valid":
                            currentPopUp = POP_TYPE.EMAILISINVALID;
                            break;
                        case "UserName can not be blank":
                            currentPopUp = POP_TYPE.USERNAMENULL;
                            break;
                        case "Password can not be blank":
                            currentPopUp = POP_TYPE.PASSWORDNULL;
                            break;
                    }
                }
            }

        }
        if (gui.Button(672.6f, 487.5f, 194, 43, IMAGE_TYPE.BTN_CLEAR_NORMAL, IMAGE_TYPE.BTN_CLEAR_ACTIVE, false))
        {
            CleanUpSignUpPage();
        }

        if (gui.Button(129.5f, 465.8f, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false))
        {

            ConstantUserLogin.Uniqueid = string.Empty;
            ConstantUserLogin.emailId = string.Empty;
            ConstantUserLogin.password = string.Empty;

            PlayerPrefs.SetString("ServerLoginID", ConstantUserLogin.emailId);
            PlayerPrefs.SetString("ServerLoginpassword", ConstantUserLogin.password);

            isTryToConnectServer = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAINMENU_FBLOGIN);
            PlayerPrefs.SetString("ServerLoginCredit", "no");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        }

        // Sign-up is finished when a login has succeeded and the fetched data says the username
        // does not yet exist. It then saves the login state and player data and goes to the offer
        // popup or the main menu.
        if (UserResponse.isSuccesfulLogin && DataFetcher.FetchDataResponse.IsUserNameNotExists)
        {
            isTryToConnectServer = false;

            GUIManager.OnWelcome += WelcomeScreen;
            PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");
            PlayerPrefs.SetString("ServerLoginCredit", "yes");
            PlayerPrefs.SetString("ServerLoginID", ConstantUserLogin.emailId);
            PlayerPrefs.SetString("ServerLoginpassword", ConstantUserLogin.password);

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }

            GetRewardCoinsInfo();

            isTryToConnectServer = false;

            if (PlayerPrefs.GetInt("isLoginAsGuest") != 1)
            {
                string loggedInTo = (isLoginAsFacebookUser) ? "fb" : "custom";
                PlayerPrefs.SetString("isSucessfulLogin", loggedInTo);
            }

            SavePlayerDataToServer();

            if (PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GRAND_OFFER_ADS_POPUP);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
        }
    }

    /// <summary>
    /// Clears the sign-up fields and marks no stored login, so the login page shows its input
    /// fields again.
    /// </summary>
    private void CleanUpSignUpPage()
    {
        ConstantUserLogin.emailId = string.Empty;
        ConstantUserLogin.userName = string.Empty;
        ConstantUserLogin.password = string.Empty;
        PlayerPrefs.SetString("ServerLoginCredit", "no");
        PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        confirmPassword = string.Empty;
    }
    #endregion
    /// <summary>
    /// Creates an App42 user with the email as both username and email address, and sets Uniqueid
    /// to the email before the call. The result goes to the callBack object; exceptions from the
    /// call are mapped to popups the same way as for login.
    /// </summary>
    public void ServerSignUpmanager()
    {
        userService = sp.BuildUserService();
        ConstantUserLogin.Uniqueid = ConstantUserLogin.emailId;
        try
        {
            if (callBack == null)
            {
                currentPopUp = POP_TYPE.EMAILISINVALID;
            }
            userService.CreateUser(ConstantUserLogin.emailId, ConstantUserLogin.password, ConstantUserLogin.emailId, callBack);

            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(true);
            }


        }

        catch (Exception e)
        {
            switch (e.Message.Trim())
            {
                case "EmailAddress is Not Valid":
                    currentPopUp = POP_TYPE.EMAILISINVALID;
                    break;
                case "UserName can not be blank":
                    currentPopUp = POP_TYPE.USERNAMENULL;
                    break;
                case "Password can not be blank":
                    currentPopUp = POP_TYPE.PASSWORDNULL;
                    break;
            }
        }
    }
    #region Reward API Code
    /// <summary>
    /// Each call builds a new RewardAPI on the shared service object sp and starts a reward fetch.
    /// </summary>
    private void InitRewardApi()
    {
        new RewardAPI(sp).FetchRewards();
    }

    /// <summary>
    /// Hall-of-fame screen: the weekly score, time left, the first reward and a scrolling
    /// leaderboard, with entry into the weekly tournament.
    /// </summary>
    private void RewardManager()
    {
        // Counts GUI passes, not seconds: a refresh runs on every 301st pass, so the interval
        // depends on how often this screen is drawn.
        TimeChecker++;
        if (TimeChecker > 300)
        {
            TimeChecker = 0;
            RefreshRewardManager();
        }

        myRewardStyle.fontSize = 23;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_HALLOFFAME);

        gui.Label(-92.38f, -172, 400, 400, "Score", 34, myOrangeColor, TextAnchor.MiddleCenter);
        // Shows the weekly total plus the current match's runs; for example 120 + 35 shows 155.
        gui.Label(-105, -134, 500, 400, ((PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + PlayerPrefs.GetInt("WCurrentMatchRunsSET"))).ToString(), 34, myOrangeColor, TextAnchor.MiddleCenter);
        gui.Label(dayindicatorx, dayindicatory, 500, 100, CallCustomCode.typeofRemainingtime, 24, myOrangeColor, TextAnchor.MiddleCenter);
        gui.Label(timestatusPosX, timestatusPosY, 500, 100, CallCustomCode.timestatus + " :", 24, myOrangeColor, TextAnchor.UpperLeft);
        gui.Label(624, 7.7f, 500, 100, CallCustomCode.day, 34, myYellowColor, TextAnchor.MiddleCenter);

        if (RewardAPI.RewardList != null && RewardAPI.RewardList.Count > 0)
        {
            GUI.DrawTexture(new Rect(565, 180.9f, 137, 141), RewardAPI.RewardList[0].RewardPic);
            gui.Label(532, 364.7f, 425, 100, RewardAPI.RewardList[0].RewardDescription, 23, Color.cyan, TextAnchor.UpperLeft);
        }

        gui.BeginGroup(0, -3.45f, 637.1f, 562);
        if (RewardAPI.RewardList != null && RewardAPI.RewardList.Count > 0 && DataFetcher.FetchRewardDataResponse.myRewardDataList != null)
        {
            TouchScroll();
            // Content height is 112 per entry, so 10 entries give 1120 units to scroll through.
            scrollPosition_leaderboard = GUI.BeginScrollView(new Rect(0f, 167.54f, 350f, 500f),
                                                            scrollPosition_leaderboard,
                                                            new Rect(0.0f, 167.54f, 350.0f, DataFetcher.FetchRewardDataResponse.myRewardDataList.Count * 112f),
                                                            string.Empty,
                                                            GUIStyle.none);

            for (int j = 0; j < DataFetcher.FetchRewardDataResponse.myRewardDataList.Count; j++)
            {
                // Draws at most 21 rows (j from 0 to 20), even if the list is longer.
                if (j == 21)
                {

                    break;
                }
                else
                {

                    gui.Label(91.28f, 172.36f + (j * 83.32f), 600, 600, (DataFetcher.FetchRewardDataResponse.myRewardDataList[j].userName).Truncate(12), 30);

                    gui.Label(146.66f, 203.58f + (2 * j * 41.64f), 600, 600, (DataFetcher.FetchRewardDataResponse.myRewardDataList[j].rewardRun).ToString(), 30);

                    if (DataFetcher.FetchRewardDataResponse.myRewardDataList[j].Pic != null)
                    {
                        gui.DrawTexture(21.62f, 176.51f + (j * 84.240005f), 50, 50, DataFetcher.FetchRewardDataResponse.myRewardDataList[j].Pic);
                    }

                    gui.DrawTexture(8.4f, 234.13f + (j * 83.68f) + 9.06f, 316, 2, IMAGE_TYPE.TEX_REWARD_LINE);
                }
            }
            GUI.EndScrollView();

        }
        gui.EndGroup();

        // The OK (enter tournament) button is hidden when this screen was opened from the pause
        // menu.
        if (GameStates.previousState != GAME_STATE.PAUSE_MENU)
        {
            if (gui.Button(785, 566, 163, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false))
            {
                if (IGameLoading._loadingmanager != null)
                {
                    IGameLoading._loadingmanager.SetLoader(false);
                }

                // Entry needs at least 5000 coins, the fee that Weekly_Tournament takes. With
                // less, the shortage banner is started only when PlateOffset is at or below zero.
                if (Total_Coins >= 5000)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.WEEKLY_TOURNAMENT);
                }
                else
                {
                    if (PlateOffset <= 0)
                    {
                        isInsufficientBal = true;
                    }

                    isInsufficientBal1 = false;
                }



            }
        }

        if (gui.Button(17.5f, 563.5f, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false))
        {
            // Coming back from here after the terms screen goes to the main menu, not back to the
            // terms.
            if (GameStates.previousState == GAME_STATE.TERMS)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GameStates.previousState);
            }


            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }

        }

        gui.Label(a, b, 600, 600, about, size);

        // The banner group sits at customHeight minus PlateOffset, so PlateOffset sets how far
        // above the bottom edge it is drawn. The message depends on isPlayingWeekly_Tournament.
        if (isInsufficientBal)
        {
            gui.BeginGroup(261.5f, Constants.customHeight - PlateOffset, 530, 124);
            gui.DrawTexture(0, 0, 512, 64, IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
            gui.Label(15, -46, 500, 160, (isPlayingWeekly_Tournament ? "You Need To Have Mininum 5000 Coins To Play Weekly Tournament" : "You Need To Have Mininum 100 Coins To Play Quick Match "), 22, Color.white, TextAnchor.MiddleCenter);
            gui.EndGroup();

            moveBanner();

            isInsufficientBal_New = true;
        }
    }
    #endregion
    #region FB Code
    public void PostFbMessage(string message)
    {
        WWWForm form = new WWWForm();
        form.AddField("message", message);
    }

    /// <summary>
    /// Switches to Facebook login: it sets the login PlayerPrefs to a Facebook user, locks the
    /// controls and starts WaitForLogin. It then builds a new data receiver and login manager and
    /// logs in.
    /// </summary>
    private void AutoLoadFB()
    {
        // This Init runs on the login manager that already exists; it is replaced further down.
        myfbloginmanager.Init();

        PlayerPrefs.SetString("firstTimeUser", "yes");
        PlayerPrefs.SetString("ServerLoginCredit", "no");
        PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        PhotoPicker._photopicker.CheckForFB();
        PlayerPrefs.SetInt("isLoginAsGuest", 0);
        isLoginAsFacebookUser = true;
        PlayerPrefs.SetInt("isLoginAsFacebookUser", 1);
        isTryToConnectServer = true;
        StartCoroutine(WaitForLogin());

        if (IGameLoading._loadingmanager != null)
        {
            IGameLoading._loadingmanager.SetLoader(true);
        }
        // The new receiver is passed to the new manager, so Facebook data from this login goes to
        // _myfbdatapuller.
        _myfbdatapuller = new FacebookDataReciever();
        myfbloginmanager = new FaceBookLoginmanager(_myfbdatapuller);
        myfbloginmanager.Init();
        myfbloginmanager.Login();
        if (IGameLoading._loadingmanager != null)
        {
            IGameLoading._loadingmanager.SetLoader(true);
        }

        PushWeekly_TournamentMessage();
    }

    #endregion
    #endregion
}
