using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

/// <summary>
/// GameManager's fields and tables, its start-up (the tables and settings are filled in Awake), its
/// OnGUI dispatch by GAME_STATE and the screens, banners, bets and tables that the menus share.
/// </summary>
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// The GameManager of the scene, found on first access and cached.
    /// </summary>
    public static GameManager SharedInstance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            return _instance;
        }
    }

    #region Server
    public static string dbName;
    public static string collectionName;
    public UserService userService;
    public App42CallBack callBack = new AssemblyCSharp.UserResponse();
    public ILeaderBoard myleaderboard;
    public FaceBookLoginmanager myfbloginmanager = new FaceBookLoginmanager(new FacebookDataReciever());
    public FacebookDataReciever _myfbdatapuller;
    public string js;
    public string jSonOutput;
    public string jsonoutput;
    private static POP_TYPE _currentPopUp = POP_TYPE.NONE;
    #endregion

    #region Drawing
    public GUIManager gui;
    public GUIStyle loginstyle = new GUIStyle();
    public GUIStyle myRewardStyle = new GUIStyle();
    public GUIStyle textStyle = new GUIStyle();
    public Color myGrayColor = new Color(0.5f, 0.5f, 0.5f);
    public Color myOrangeColor = new Color(1f, 0.5f, 0f);
    public Color myYellowColor = new Color(1f, 0.92f, 0.016f);
    public Color myBlueColor = new Color(0f, 0.5f, 1f);
    // RewardManager draws the label `about` at (a, b) in font size `size`.
    public float a;
    public float b;
    public string about = string.Empty;
    public int size;
    public float dayindicatorx;
    public float dayindicatory;
    public float timestatusPosX;
    public float timestatusPosY;
    // The coin banners slide up from the bottom edge by PlateOffset.
    public float PlateOffset;
    public float incPosy;
    public float incrementWelcomePos;
    // The credits of AboutUs start at 350 and scroll up from there.
    public float Yposition = 350;
    public float xPosTeam;
    public float yPosTeam;
    public float T20_FIXTURE_SCREEN_YPos;
    // setSettingParameters puts the settings panel at rest out of sight: x -724, not moving.
    public float setX = -724;
    public int moveOut = -1;
    public Vector2 scrollPosition_leaderboard;
    public float scroll_velocity;
    public int TimeChecker;
    public string pushMessage = string.Empty;
    public string popupMessage = string.Empty;
    public float popupTime;
    public float popupDuration;
    #endregion

    #region Start-up and login flags
    public bool showSplash;
    public bool isactivated;
    public float StartTime;
    public bool isLoading;
    public bool isLoginAsFacebookUser;
    public bool isUserAllowToLogOut;
    public bool issavedata;
    public bool IngameFlag;
    public bool isAcceptedTerms;
    public bool isAddsFree_Clicked;
    public bool isVunglePlayedForFreeCoins;
    public bool isgatchGame;
    public bool showstartfunmodeinfo;
    public bool ispreviousState_T20LeaderBoard;
    // The scene turns the pause menus' leaderboard on.
    public bool isActiveLeaderBoard = true;
    public bool isShowPowerTip;
    public bool isonce;
    public bool Achievement_Batting_Tab;
    public int helpCount;
    #endregion

    #region Player
    public int Total_Coins;
    public int Total_Runs;
    public int Total_level;
    public int Total_PowerUp;
    public int Weekly_Total_PowerUp;
    public int IPL_Total_PowerUp;
    public int QC_Total_PowerUp;
    public int Weekly_Tournament_TotalRuns;
    public int IPL_TotalRuns;
    public int TotalCoinsEarned;
    public int StarCount;
    public string Bat0 = string.Empty;
    public string Bat1 = string.Empty;
    public string Bat2 = string.Empty;
    public int BatNo;
    public int BatPowerMultiplier;
    // Settings: camera, controls, sound, commentary, live score.
    public int cameraCount;
    public int controlCount;
    public int soundCount;
    public int commentraryCount;
    public int LiveScoreCount;
    public bool isBackview;
    public bool isButtonMode;
    public bool isJoyStickMode;
    // Mirrors the Time.timeScale that setTimeScale applied; play starts at normal speed.
    public float TimeScale = 1f;
    #endregion

    #region Mode
    // The PlayerPrefs key prefix of the mode played: "Q", "T", "H", "QC", "W" or "IPL".
    public string DataPrefix = string.Empty;
    public bool isFunMode;
    public bool isPlayingTournament;
    public bool isPlayingWeekly_Tournament;
    public bool isPlayingIPL;
    public bool isPlayingQuickChallenges;
    public bool isAllowWeeklyTornament;
    public bool isendweeklytournament;
    public bool isNotAllowToPlay_IPL;
    public bool IsIPLRewarded;
    public bool ResetIpl;
    public bool isLoadIPLDATA;
    public bool isGroupTeamDataLoad;
    public Dictionary<int, List<string>> groupTeams = new Dictionary<int, List<string>>();
    public bool isInsufficientBal;
    public bool isInsufficientBal1;
    public bool isInsufficientBal2;
    public bool isInsufficientBal_New;
    public string lastPlayedString;
    #endregion

    #region Teams and match
    // Rosters per team name: '#'-separated names, batting types, bowling types and hands.
    public ArrayList TEAMS;
    public Dictionary<string, string> Team;
    public Dictionary<string, string> BatsMan_Type;
    public Dictionary<string, string> Bowler_Bowling_Type;
    public Dictionary<string, string> Bowler_Hand_Type;
    public ArrayList GROUND;
    public int[] overs;
    public int[] OversLimit;
    public int[] bet_QuickMatch;
    public int[] bet_Tournament;
    public int[] BetLimit_Tournament;
    public List<Player_Details> PlayerTeam = new List<Player_Details>();
    public List<Player_Details> OpponentTeam = new List<Player_Details>();
    public int playerTeamIndex;
    public int opponentTeamIndex;
    public int GroundIndex;
    public GameObject GroundObject;
    public int OverIndex;
    public int OverLimit;
    public int BetIndex;
    public int DifficultyIndex;
    public int CurrentMatchRuns;
    public int TargetRuns;
    public bool isBattingOnly;
    public bool isBowlingOnly;
    public bool isBattingBowling;
    public bool isPlayerBatting;
    public bool isPlayerTeamWin;
    public bool isMatchDraw;
    public bool OverChange;
    public int BatsManIndex;
    public int RunnerIndex;
    public int BowlerIndex;
    #endregion

    #region Tournament
    public ArrayList Group_A;
    public ArrayList Group_B;
    // Each entry: three group-stage opponents, then their three grounds, '#'-separated.
    public Dictionary<string, string> Matches;
    // The points of the four teams of the player's group: rows by the team's place in its group,
    // columns GROUP_TABLE (WIN, LOST, TIED, POINTS).
    public int[,] GroupTable = new int[4, 4];
    public int TournamentplayerTeamIndex;
    public int TournamentOppenentTeamIndex;
    public int TourGroundIndex;
    public bool isPlayerInGroupA;
    public int playerTeamGroupIndex;
    public int opponentTeamGroupindex;
    public int otherGroupTeam_1;
    public int otherGroupTeam_2;
    public int playerTournamentRoundIndex;
    public int playerTournamentWinCount;
    public bool updatePlayerTournamentRoundIndex;
    public bool Tournament_PopUp_Flag;
    #endregion

    #region Quick challenges
    public int LeagueSelectedNo;
    // Each league's 15 challenge names, which are also their PlayerPrefs unlock keys.
    public string[] SubChallengeOneIcons;
    public string[] SubChallengeTwoIcons;
    public string[] SubChallengeThreeIcons;
    public string[] SubChallengeFourIcons;
    public string[] SubChallengeFiveIcons;
    public string[] SubChallengeOneIconsDetail;
    public GameObject subChallange1Object;
    public GameObject subChallange2Object;
    public GameObject starObject;
    public int TotalStar;
    public int numRows;
    public bool showppopupflag;
    public int primaryCoins;
    public int secondary1Coins;
    public int secondary2Coins;
    #endregion

    #region Batsman selection lists
    // selectBatsman arms the automatic pick for the next time a selection screen opens.
    public bool selectBatsman = true;
    public bool selectOpener;
    public bool stopAllCoroutine;
    public ArrayList Player_Available;
    public float y;
    public float BatsMan_Selected_plate_y;
    public float Runner_Selected_plate_y;
    public Vector2 scrollPosition_Player;
    public Vector2 scrollPosition_PlayerAfterOut;
    public float scrollVelocity_Player;
    public float scrollVelocity_PlayerAfterOut;
    public int selected_Player;
    public int selected_PlayerAfterOut;
    public int selected_PlayerBowling;
    public Rect touchZone_Player;
    public Rect touchZone_PlayerAfterOut;
    public Vector2 windowMargin_Player;
    public Vector2 windowMargin_PlayerAfterOut;
    public Vector2 listMargin_Player;
    public Vector2 listMargin_PlayerAfterOut;
    public Vector2 rowSize_Player;
    public Vector2 rowSize_PlayerAfterOut;
    public int numRows_Player;
    public int numRows_PlayerAfterOut;
    #endregion

    #region Start-up
    /// <summary>
    /// Every scene's GameManager: the shared instance, the server, the tables the screens index
    /// and the player's standing and settings as the PlayerPrefs keys hold them.
    /// </summary>
    void Awake()
    {
        // The GameManager that starts a match goes on through the match scene, as GetData and the
        // other starts fill its teams and mode before LoadLevel; a menu scene starts afresh from
        // the prefs that LoadLevel saved.
        if (_instance != null && _instance != this)
        {
            if (InGamecontroller.SharedInstance != null)
            {
                Destroy(gameObject);
                return;
            }
            Destroy(_instance.gameObject);
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        gui = GUIManager.SharedInstance;
        sp = new ServiceAPI("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY");
        dbName = "CRICKET";
        collectionName = "GlobalLeaderBoard";

        // The eight teams in the order of InGamecontroller's codes; group A is teams 4-7, B 0-3,
        // as GroupsPointTable draws them and numbers their GroupTable rows.
        TEAMS = new ArrayList { "KKR", "RAJ", "CHE", "DEL", "PJB", "MUM", "BGL", "HYD" };
        Group_A = TEAMS.GetRange(4, 4);
        Group_B = TEAMS.GetRange(0, 4);
        GROUND = new ArrayList { "Ground 1", "Ground 2", "Ground 3" };
        Team = new Dictionary<string, string>();
        BatsMan_Type = new Dictionary<string, string>();
        Bowler_Bowling_Type = new Dictionary<string, string>();
        Bowler_Hand_Type = new Dictionary<string, string>();
        Matches = new Dictionary<string, string>();
        foreach (string code in TEAMS)
        {
            string[] names = new string[11];
            for (int i = 0; i < 11; i++)
                names[i] = code + " Player " + (i + 1);
            Team[code] = string.Join("#", names);
            BatsMan_Type[code] = "RH#LH#RH#RH#LH#RH#RH#LH#RH#RH#LH";
            Bowler_Bowling_Type[code] = "Medium Fast#Spin#Medium Fast#Spin#Medium Fast#Spin#Medium Fast#Spin#Fast#Fast#Fast";
            Bowler_Hand_Type[code] = "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand";
            // The three group games: the other teams of the group, then a ground for each.
            ArrayList group = Group_A.Contains(code) ? Group_A : Group_B;
            List<string> opponents = new List<string>();
            foreach (string other in group)
                if (other != code)
                    opponents.Add(other);
            Matches[code] = string.Join("#", opponents.ToArray()) + "#" + string.Join("#", (string[])GROUND.ToArray(typeof(string)));
        }
        // Five overs choices (the overs strip), then the weekly match's.
        overs = new int[] { 2, 5, 10, 15, 20, 10 };
        OversLimit = new int[] { 1, 1, 2, 3, 4, 2 };
        bet_QuickMatch = new int[] { 100, 200, 300, 500, 750, 1000, 1500, 2000, 2500, 5000 };
        bet_Tournament = new int[] { 100, 200, 300, 500, 750, 1000, 1500, 2000, 2500, 5000 };
        BetLimit_Tournament = new int[bet_Tournament.Length];
        for (int i = 0; i < bet_Tournament.Length; i++)
            BetLimit_Tournament[i] = bet_Tournament[i] * 2;
        // Each league's 15 challenges; their names are also the unlock keys.
        SubChallengeOneIcons = ChallengeNames("League 1");
        SubChallengeTwoIcons = ChallengeNames("League 2");
        SubChallengeThreeIcons = ChallengeNames("League 3");
        SubChallengeFourIcons = ChallengeNames("League 4");
        SubChallengeFiveIcons = ChallengeNames("League 5");
        SubChallengeOneIconsDetail = ChallengeNames("Challenge");

        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");
        Total_level = PlayerPrefs.GetInt("Total_level", 1);
        Total_PowerUp = PlayerPrefs.GetInt("Total_PowerUp");
        Weekly_Total_PowerUp = PlayerPrefs.GetInt("WTotal_PowerUp");
        IPL_Total_PowerUp = PlayerPrefs.GetInt("IPLTotal_PowerUp");
        QC_Total_PowerUp = PlayerPrefs.GetInt("QCTotal_PowerUp");
        Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns");
        IPL_TotalRuns = PlayerPrefs.GetInt("IPL_TotalRuns");
        TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");
        Bat0 = PlayerPrefs.GetString("Bat0");
        Bat1 = PlayerPrefs.GetString("Bat1");
        Bat2 = PlayerPrefs.GetString("Bat2");
        GetBatIcon();
        // As the settings screen reads them back: camera saved as index + 1, sound and
        // commentary 0 for on.
        cameraCount = PlayerPrefs.GetInt("cameraCount", 1) - 1;
        isBackview = cameraCount != 0;
        controlCount = PlayerPrefs.GetInt("controlCount", 1);
        isButtonMode = controlCount == 1;
        isJoyStickMode = controlCount == 2;
        soundCount = (PlayerPrefs.GetInt("soundON") == 0) ? 1 : 0;
        commentraryCount = (PlayerPrefs.GetInt("commentaryON") == 0) ? 1 : 0;
        LiveScoreCount = PlayerPrefs.GetInt("LiveScoreON");
        DifficultyIndex = PlayerPrefs.GetInt("DifficultyIndex");
        // LoadLevel stores the mode's prefix before the match scene loads.
        DataPrefix = PlayerPrefs.GetString("DataPrefix");
        // The tournament's group table, as saveGroupTable keeps it.
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
                GroupTable[i, j] = PlayerPrefs.GetInt("GroupTable" + i + j);
    }

    static string[] ChallengeNames(string prefix)
    {
        string[] names = new string[15];
        for (int i = 0; i < 15; i++)
            names[i] = prefix + " " + (i + 1);
        return names;
    }

    /// <summary>
    /// At the first start the loading screen counts from now, the server's date is fetched once (it
    /// names the IPL day's collections), and a stored e-mail login signs in again, so the splash
    /// can move on to the main menu.
    /// </summary>
    void Start()
    {
        StartTime = Time.time;
        if (CustomCodeResponse.currentDateFromServer == string.Empty)
            UpdateTimeFromServer();
        if (GameStates.currentState == GAME_STATE.LOADING && PlayerPrefs.GetString("ServerLoginCredit") == "yes")
            AutoCustomLogin();
    }

    /// <summary>
    /// The screen of the current state, then the popup overlay over it. The screens disable their
    /// buttons while a popup shows (isPop), so the popup's buttons take the clicks.
    /// </summary>
    void OnGUI()
    {
        gui = GUIManager.SharedInstance;
        GUI.enabled = true;
        switch (GameStates.currentState)
        {
            case GAME_STATE.LOADING: Loading(); break;
            case GAME_STATE.SOUND_ONOFF: SoundOnOff(); break;
            case GAME_STATE.SPLASH_SCREEN: Logo_Screen(); break;
            case GAME_STATE.TRIBUTE_SCREEN: Tribute_Screen(); break;
            case GAME_STATE.MAINMENU_FBLOGIN: MainMenuFBLogin(); break;
            case GAME_STATE.CUSTOMLOGIN: CustomLoginPage(); break;
            case GAME_STATE.SERVERSIGNUP: ServerSignup(); break;
            case GAME_STATE.GRAND_OFFER_ADS_POPUP: Grand_Offer_Ads_Popup(); break;
            case GAME_STATE.MAIN_MENU: MainMenu(); break;
            case GAME_STATE.ABOUT_US: AboutUs(); break;
            case GAME_STATE.HELP: help(); break;
            case GAME_STATE.SETTINGS: settings(); break;
            case GAME_STATE.STORE: Store_Screen(); break;
            case GAME_STATE.ACHIEVEMENTS: Achievements_Screen(); break;
            case GAME_STATE.LEADERBOARD: LeaderBoard(); break;
            case GAME_STATE.T20_LEADERBOARD: T20_LeaderBoard(); break;
            case GAME_STATE.INSUFFICIENT_POPUP: Insufficient_Popup(); break;
            case GAME_STATE.HIT_N_SCORE_SUB_MENU: Hit_N_Score_Sub_Menu(); break;
            case GAME_STATE.SELECT_TEAM: Select_Team(); break;
            case GAME_STATE.SELECT_TEAM_TOUR: Select_Team_Tour(); break;
            case GAME_STATE.GROUP_POINTS_TABLE: GroupsPointTable(); break;
            case GAME_STATE.TOUR_TEAMS_MATCH: Tour_Teams_Match(); break;
            case GAME_STATE.OTHER_SELECTIONTOUR: OtherSelectionTour(); break;
            case GAME_STATE.TERMS_QUICK_CHALLENGES: Terms_Quick_Challenges(); break;
            case GAME_STATE.SUB_CHALLANGES_ONE: Sub_Challenges(0); break;
            case GAME_STATE.SUB_CHALLANGES_TWO: Sub_Challenges(1); break;
            case GAME_STATE.SUB_CHALLANGES_THREE: SubChallenges_One_Window(2); break;
            case GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES: Complete_Previous_Quick_Challenge(); break;
            case GAME_STATE.QUICK_CHALLANGES_LOAD: Quick_Challenge_Mode(); break;
            case GAME_STATE.TERMS: TermsCon(); break;
            case GAME_STATE.REWARDHALL: RewardManager(); break;
            case GAME_STATE.WEEKLY_TOURNAMENT: Weekly_Tournament(); break;
            case GAME_STATE.IPL_TOURNAMENT: Ipl_Tournament(); break;
            case GAME_STATE.GAMEDATASAVE_POPUP: GameDataSave_Popup(); break;
            case GAME_STATE.SURE_QUIT_POPUP: Sure_Quit_Popup(); break;
            case GAME_STATE.W_GAMEDATASAVE_POPUP: W_GameDataSave_Popup(); break;
            case GAME_STATE.WEEKLY_SURE_QUIT_POPUP: Weekly_Sure_Quit_Popup(); break;
            case GAME_STATE.IPL_GAMEDATASAVE_POPUP: IPL_GameDataSave_Popup(); break;
            case GAME_STATE.IPL_SURE_QUIT_POPUP: IPL_Sure_Quit_Popup(); break;
            case GAME_STATE.LOGOUT_POPUP: LogOutPopUp(); break;
            case GAME_STATE.GAME_CENTER: GameCenter(); break;
            case GAME_STATE.MULTIPLAYER: MultiPlayer(); break;
            case GAME_STATE.START_BATSMAN_SELECT: StartBatsmanSelectScreen(); break;
            case GAME_STATE.BATSMAN_SELECT: BatsmanSelectScreen(); break;
            case GAME_STATE.PAUSE_MENU: PauseMenu(); break;
            case GAME_STATE.PAUSE_TO_MAIN_MENU: Pause_To_Main_Menu(); break;
            case GAME_STATE.SCORE_BOARD: Score_Board(); break;
        }
        PopUpManager();
    }
    #endregion

    #region Menus
    // Coin prices in the store: the STORE items in enum order, then the bats Bat0-Bat2.
    public int[] storeItemPrices = { 500, 500, 500, 1000, 500, 500, 500 };
    public int[] batPrices = { 1000, 2500, 5000 };
    // The coins of the packs IN_APP_PRODUCT_ID_1-4, sold through the app store's billing.
    public int[] coinPackCoins = { 1000, 2500, 5000, 10000 };
    // The store's answer to the last coin pack asked for.
    public string storeMessage = string.Empty;
    // Where the store and the insufficient-coins popup return to: the screen that opened the
    // first of them, whichever opened the other.
    public GAME_STATE storeBackState = GAME_STATE.MAIN_MENU;

    /// <summary>
    /// Takes price from the coins and stores them under "Initial_coin"; with too few coins the
    /// insufficient-coins popup opens instead.
    /// </summary>
    bool PayCoins(int price)
    {
        if (Total_Coins < price)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
            return false;
        }
        Total_Coins -= price;
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        return true;
    }
    #endregion

    #region Store, achievements, popups, team selection and pause screens
    /// <summary>
    /// The store: the STORE power-ups and the bats for coins (an owned one is drawn disabled), the
    /// coin packs through the app store's billing. Back returns where the user came from.
    /// </summary>
    private void Store_Screen()
    {
        gui.isBackKeyPressed = false;
        if (GameStates.previousState != GAME_STATE.INSUFFICIENT_POPUP)
            storeBackState = GameStates.previousState;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_STORE_BG);
        gui.DrawTexture(100, 15, 84, 85, IMAGE_TYPE.BTN_STORE_NORMAL);
        gui.DrawTexture(498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP);
        gui.Label(554, 9, 200, 50, "" + Total_Runs, 20, Color.white);
        gui.Label(698, 9, 200, 50, "" + Total_PowerUp, 20, Color.white);
        gui.Label(695, -2, 250, 50, "" + Total_Coins, 20, Color.white, TextAnchor.MiddleCenter);
        gui.Label(931, 9, 250, 50, "" + Total_level, 20, Color.white);

        for (int i = 0; i < storeItemPrices.Length; i++)
        {
            STORE item = (STORE)i;
            GUI.enabled = !Store.SharedInstance.isUnLock(item);
            if (gui.Button(40, 110 + i * 60, 280, 52, IMAGE_TYPE.BTN_BUY_NORMAL, IMAGE_TYPE.BTN_BUY_ACTIVE, false, null, item + " - " + storeItemPrices[i]) && PayCoins(storeItemPrices[i]))
            {
                Store.SharedInstance.UnLock(item);
            }
        }
        string[] bats = { Bat0, Bat1, Bat2 };
        for (int i = 0; i < batPrices.Length; i++)
        {
            GUI.enabled = bats[i] != "true";
            if (gui.Button(340, 110 + i * 60, 280, 52, IMAGE_TYPE.BTN_BUY_NORMAL, IMAGE_TYPE.BTN_BUY_ACTIVE, false, null, "BAT " + (i + 1) + " - " + batPrices[i]) && PayCoins(batPrices[i]))
            {
                if (i == 0) Bat0 = "true";
                if (i == 1) Bat1 = "true";
                if (i == 2) Bat2 = "true";
                PlayerPrefs.SetString("Bat" + i, "true");
                GetBatIcon();
            }
        }
        GUI.enabled = true;
        string[] products = { Constants.IN_APP_PRODUCT_ID_1, Constants.IN_APP_PRODUCT_ID_2, Constants.IN_APP_PRODUCT_ID_3, Constants.IN_APP_PRODUCT_ID_4 };
        for (int i = 0; i < products.Length; i++)
        {
            if (gui.Button(640, 110 + i * 60, 280, 52, IMAGE_TYPE.BTN_BUY_NORMAL, IMAGE_TYPE.BTN_BUY_ACTIVE, false, null, coinPackCoins[i] + " COINS"))
            {
                if (Billing.InAppBilling.Purchase(products[i]))
                {
                    Total_Coins += coinPackCoins[i];
                    PlayerPrefs.SetInt("Initial_coin", Total_Coins);
                    storeMessage = string.Empty;
                }
                else
                {
                    storeMessage = "Purchase not completed";
                }
            }
        }
        gui.Label(640, 360, 280, 40, storeMessage, 20, Color.white);

        if (gui.Button(58, 564, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            storeMessage = string.Empty;
            GameStates.SetCurrent_State_TO(storeBackState);
        }
    }

    /// <summary>
    /// The player's standing: level from the total runs, the runs and the star label. Back
    /// returns where the user came from (the main menu or the pause menu).
    /// </summary>
    private void Achievements_Screen()
    {
        gui.isBackKeyPressed = false;
        SetGameLevel();
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_ACHIEVEMENTS_BG);
        gui.DrawTexture(100, 15, 84, 85, IMAGE_TYPE.BTN_ACHIEVMENT_NORMAL);
        gui.Label(260, 180, 440, 50, "Level: " + Total_level, 26, Color.white);
        gui.Label(260, 240, 440, 50, "Total Runs: " + Total_Runs, 26, Color.white);
        gui.BeginGroup(250, 280, 440, 100);
        GetAchievementsStar();
        gui.EndGroup();
        if (gui.Button(58, 564, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Too few coins for what the user chose: Yes opens the store, No returns where the user came
    /// from.
    /// </summary>
    private void Insufficient_Popup()
    {
        gui.isBackKeyPressed = false;
        if (GameStates.previousState != GAME_STATE.STORE && GameStates.previousState != GAME_STATE.INSUFFICIENT_POPUP)
            storeBackState = GameStates.previousState;
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(330f, 230f, 600f, 150f, "  Insufficient coins !\n\nBuy more Coins in the Store ?", 26, Color.white);
        if (gui.Button(310f, 400f, 151f, 69f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
        }
        if (gui.Button(500f, 400f, 151f, 69f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(storeBackState);
        }
    }

    /// <summary>
    /// The offer wall of the ad service, shown after a login while no offer coins were earned
    /// (PokketCoinsEarned 0). OK closes it to the main menu.
    /// </summary>
    private void Grand_Offer_Ads_Popup()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(330f, 230f, 600f, 150f, Ads.OfferWall.HasOffer() ? "Complete an offer to earn coins" : "No offers available right now", 26, Color.white);
        if (gui.Button(405f, 400f, 151f, 69f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Quick match: the player's team and the opponent, each stepped through TEAMS by its arrows
    /// and never the other side's. Continue starts the match as setFunModeParameters starts its
    /// own: the settings under DataPrefix, then the InGame scene.
    /// </summary>
    private void Select_Team()
    {
        if (opponentTeamIndex == playerTeamIndex)
            opponentTeamIndex = (playerTeamIndex + 1) % TEAMS.Count;

        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.Label(145, 150, 300, 40, "YOUR TEAM", 22, myGrayColor);
        gui.BeginGroup(145, 200, 163, 20, "");
        gui.DrawTexture(0, -20 * playerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
        gui.EndGroup();
        gui.Label(145, 230, 300, 40, (string)TEAMS[playerTeamIndex], 26, Color.white);
        gui.Label(425, 210, 100, 60, "V.S", 40, myOrangeColor);
        gui.Label(671, 150, 300, 40, "OPPONENT TEAM", 22, myGrayColor);
        gui.BeginGroup(671, 200, 163, 20, "");
        gui.DrawTexture(0, -20 * opponentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
        gui.EndGroup();
        gui.Label(671, 230, 300, 40, (string)TEAMS[opponentTeamIndex], 26, Color.white);

        if (gui.Button(110, 290, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            do { playerTeamIndex = (playerTeamIndex + TEAMS.Count - 1) % TEAMS.Count; } while (playerTeamIndex == opponentTeamIndex);
        }
        if (gui.Button(260, 290, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            do { playerTeamIndex = (playerTeamIndex + 1) % TEAMS.Count; } while (playerTeamIndex == opponentTeamIndex);
        }
        if (gui.Button(636, 290, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            do { opponentTeamIndex = (opponentTeamIndex + TEAMS.Count - 1) % TEAMS.Count; } while (opponentTeamIndex == playerTeamIndex);
        }
        if (gui.Button(786, 290, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            do { opponentTeamIndex = (opponentTeamIndex + 1) % TEAMS.Count; } while (opponentTeamIndex == playerTeamIndex);
        }

        if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        if (gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            isPlayingTournament = false;
            isBattingOnly = true;
            PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
            PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
            PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
            PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
            PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
            PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
            PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }
    }

    /// <summary>
    /// The player's team (TournamentplayerTeamIndex) for the quick challenges or a tournament.
    /// Quick challenges then take league 1 or 2, whose first challenge is open, to its level list.
    /// Otherwise Continue starts the tournament: the group table, or the semi-final straight away
    /// when the jump power-up is owned.
    /// </summary>
    private void Select_Team_Tour()
    {
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.Label(398, 150, 300, 40, "YOUR TEAM", 22, myGrayColor);
        gui.BeginGroup(398, 200, 163, 20, "");
        gui.DrawTexture(0, -20 * TournamentplayerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
        gui.EndGroup();
        gui.Label(398, 230, 300, 40, (string)TEAMS[TournamentplayerTeamIndex], 26, Color.white);

        if (gui.Button(290, 260, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            TournamentplayerTeamIndex = (TournamentplayerTeamIndex + TEAMS.Count - 1) % TEAMS.Count;
        }
        if (gui.Button(580, 260, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            TournamentplayerTeamIndex = (TournamentplayerTeamIndex + 1) % TEAMS.Count;
        }
        if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        if (isPlayingQuickChallenges)
        {
            if (gui.Button(250, 400, 200, 68, "LEAGUE 1"))
            {
                LeagueSelectedNo = 1;
                PlayerPrefs.SetInt(SubChallengeOneIcons[0], 1);
                GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_ONE);
            }
            if (gui.Button(510, 400, 200, 68, "LEAGUE 2"))
            {
                LeagueSelectedNo = 2;
                PlayerPrefs.SetInt(SubChallengeTwoIcons[0], 1);
                GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_TWO);
            }
        }
        else if (gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            DataPrefix = "T";
            isPlayingTournament = true;
            PlayerPrefs.SetInt("TournamentSelected", 1);
            if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                setJumpToSemiFinal_From_Menu();
            setTournamentParameters();
            if (playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            else
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
        }
    }

    /// <summary>
    /// Leaving the match from the pause menu: Yes saves the match (SaveInGameData, and LoadLevel
    /// marks it for the resume popup) and returns to the main menu; No goes back to the pause menu.
    /// </summary>
    private void Pause_To_Main_Menu()
    {
        gui.isBackKeyPressed = false;
        GUI.enabled = true;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        gui.Label(285, 140, 390, 280, "Do You Want To Leave \n\n the Match for the Main Menu ?", 24, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL))
        {
            // The pause menu stopped the clock; the menus run at normal speed.
            setTimeScale(1);
            MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);
            SaveInGameData();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            LoadLevel("MainMenu");
        }
        if (gui.Button(420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }
    }

    /// <summary>
    /// The two teams' players: batting runs (balls) and bowling overs-runs-wickets, the batsmen
    /// out in yellow. Back returns to the pause menu.
    /// </summary>
    private void Score_Board()
    {
        gui.isBackKeyPressed = false;
        GUI.enabled = true;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.Label(60, 70, 400, 40, "YOUR TEAM", 22, myGrayColor);
        gui.Label(500, 70, 400, 40, "OPPONENT TEAM", 22, myGrayColor);
        for (int side = 0; side < 2; side++)
        {
            List<Player_Details> team = (side == 0) ? PlayerTeam : OpponentTeam;
            for (int i = 0; i < team.Count; i++)
            {
                Color color = team[i].isOut ? myYellowColor : Color.white;
                gui.Label(60 + side * 440, 120 + i * 38, 200, 38, team[i].Name, 18, color);
                gui.Label(270 + side * 440, 120 + i * 38, 90, 38, team[i].BatsmanRuns + " (" + team[i].BallsPlayed + ")", 18, color);
                gui.Label(370 + side * 440, 120 + i * 38, 110, 38, team[i].Overs + "-" + team[i].BowlerRuns + "-" + team[i].Wickets, 18, color);
            }
        }
        if (gui.Button(48, 542, 162, 83, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }
    }
    #endregion

    // A state change already waiting in GameStateAfter. Tribute_Screen asks for its change on
    // every frame it is drawn, and one pending change is enough.
    bool isGameStateChangePending;

    /// <summary>
    /// Sets the state after the given seconds of game time. While a change is pending further
    /// requests are ignored, unless the screen stopped it (stopAllCoroutine, then
    /// StopAllCoroutines) when the user moved on first.
    /// </summary>
    public void setGameStateAfter(GAME_STATE state, float seconds)
    {
        if (isGameStateChangePending && !stopAllCoroutine)
            return;
        isGameStateChangePending = true;
        stopAllCoroutine = false;
        StartCoroutine(GameStateAfter(state, seconds));
    }

    IEnumerator GameStateAfter(GAME_STATE state, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        isGameStateChangePending = false;
        GameStates.SetCurrent_State_TO(state);
    }

    // The coin banners: each call slides the banner up (PlateOffset to its height, 124), it stays
    // 3 seconds, slides back down, and then its flag is cleared.
    public void moveBanner()
    {
        if (SlideBanner())
            isInsufficientBal = false;
    }

    public void moveBannerForWeekly()
    {
        if (SlideBanner())
            isInsufficientBal2 = false;
    }

    public void moveBannerIPL()
    {
        if (SlideBanner())
            isNotAllowToPlay_IPL = false;
    }

    float bannerShownAt = -1f;

    bool SlideBanner()
    {
        if (bannerShownAt < 0f)
        {
            PlateOffset += 8f;
            if (PlateOffset >= 124f)
            {
                PlateOffset = 124f;
                bannerShownAt = Time.time;
            }
            return false;
        }
        if (Time.time - bannerShownAt < 3f)
            return false;
        PlateOffset -= 8f;
        if (PlateOffset > 0f)
            return false;
        PlateOffset = 0f;
        bannerShownAt = -1f;
        return true;
    }

    #region Matches
    /// <summary>
    /// The tournament stake: bet_Tournament[BetIndex] leaves the coins, which are stored at once.
    /// </summary>
    public void BetDeduction()
    {
        Total_Coins -= bet_Tournament[BetIndex];
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }

    /// <summary>
    /// The teams the pause menu names: a tournament match is played by the tournament's teams.
    /// </summary>
    public void GetTeamDetails()
    {
        if (isPlayingTournament)
        {
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
        }
    }

    /// <summary>
    /// A new tournament starts with no points in the group table, saved as such.
    /// </summary>
    public void ResetGroupsPointTable()
    {
        GroupTable = new int[4, 4];
        saveGroupTable();
    }

    /// <summary>
    /// Keeps the group table in PlayerPrefs, a key per cell ("GroupTable" + row + column), which
    /// Awake reads back.
    /// </summary>
    public void saveGroupTable()
    {
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
                PlayerPrefs.SetInt("GroupTable" + i + j, GroupTable[i, j]);
    }

    /// <summary>
    /// The jump power-up: a tournament still in its group games goes on at the semi-final (round
    /// 3), which setTournamentParameters then reads.
    /// </summary>
    public void setJumpToSemiFinal_From_Menu()
    {
        if (PlayerPrefs.GetInt("playerTournamentRoundIndex") < (int)TOURNAMENT.SEMI_FINAL)
            PlayerPrefs.SetInt("playerTournamentRoundIndex", 3);
    }

    /// <summary>
    /// The result so far, over the group table or the next match: the matches won of those played
    /// and the round to come. OK closes it, and the screen's buttons work again.
    /// </summary>
    public void Tournament_PopUp()
    {
        gui.DrawTexture(0f, 0f, 960f, 670f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        string nextRound = (playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL) ? "Group Match " + (playerTournamentRoundIndex + 1)
            : (playerTournamentRoundIndex == (int)TOURNAMENT.SEMI_FINAL) ? "Semi Final" : "Final";
        gui.Label(280f, 220f, 400f, 150f, "Matches Won : " + playerTournamentWinCount + " / " + playerTournamentRoundIndex + "\n\nNext : " + nextRound, 26, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(400f, 370f, 151f, 69f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE))
        {
            Tournament_PopUp_Flag = false;
        }
    }

    /// <summary>
    /// A league's level list: window 0 is league 1 (SUB_CHALLANGES_ONE), window 1 league 2.
    /// SubChallenges_One_Window fills the league's levels in the scene, the carousel over them
    /// picks one (SwipeScrollableObjects.currentSelectedOption), and the picked level is shown
    /// here: its lock or star strip, heading, title and stars. Play checks its coins and lock.
    /// </summary>
    private void Sub_Challenges(int windowID)
    {
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.Window(windowID, 0, 0, Constants.customWidth, Constants.customHeight, SubChallenges_One_Window, string.Empty, GUIStyle.none);

        Transform level = ((windowID == 0) ? subChallange1Object : subChallange2Object).transform.GetChild(SwipeScrollableObjects.currentSelectedOption);
        gui.DrawTexture(230, 170, 500, 230, (Texture2D)level.GetChild(0).GetComponent<Renderer>().material.mainTexture);
        gui.Label(250, 190, 460, 40, ((TextMesh)level.Find("textHeading").GetComponent(typeof(TextMesh))).text, 28, Color.white);
        gui.Label(250, 250, 460, 40, ((TextMesh)level.Find("title").GetComponent(typeof(TextMesh))).text, 22, Color.white);
        int stars = 0;
        for (int k = 1; k <= 3; k++)
        {
            if (level.Find("Lock/titleStar" + k).gameObject.activeSelf)
                stars++;
        }
        gui.Label(250, 320, 460, 40, "Stars : " + stars + " / 3", 22, myYellowColor);

        if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
        }
        if (gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE))
        {
            CheckCoinsForQuickChallenges();
        }
    }
    #endregion

    /// <summary>
    /// Puts the batsman lists back at the top, where the striker and runner are shown: every frame
    /// while the computer picks (its list is not for scrolling), and on Continue for the next time.
    /// </summary>
    public void SetScroll_Position()
    {
        scrollPosition_Player = Vector2.zero;
        scrollPosition_PlayerAfterOut = Vector2.zero;
    }

    /// <summary>
    /// Resuming from the pause menu: the engine clock runs again at the scale setTimeScale last
    /// applied (TimeScale).
    /// </summary>
    public void TimeAPI()
    {
        Time.timeScale = TimeScale;
    }

    /// <summary>
    /// No bowler list is drawn, so a touch selects no row.
    /// </summary>
    public int TouchToRowIndex_PlayerBowling(Vector2 touchPos)
    {
        return -1;
    }

    /// <summary>
    /// The IPL day's table for T20_LEADERBOARD, asked for on the next frame, once the pause menu
    /// has posted the player's own day.
    /// </summary>
    public IEnumerator WaitForT20_LeaderBoardLoad()
    {
        yield return null;
        CallMapRequest();
    }

    /// <summary>
    /// The IPL day's teams with their supporters and the runs they made today (ParserHelper's
    /// tables). Back returns to the pause menu.
    /// </summary>
    private void T20_LeaderBoard()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(33, 119, 861, 66, IMAGE_TYPE.TEX_LEADERBOARD_POWERSTRIP);
        gui.Label(80, 130, 300, 40, "TEAM", 22, myGrayColor);
        gui.Label(380, 130, 250, 40, "SUPPORTERS", 22, myGrayColor);
        gui.Label(640, 130, 250, 40, "RUNS TODAY", 22, myGrayColor);
        int row = 0;
        foreach (KeyValuePair<string, int> team in ParserHelper.DataOfSuppoterCount)
        {
            int runs;
            ParserHelper.DataOfDailyRunsForTeam.TryGetValue(team.Key, out runs);
            gui.Label(80, 200 + row * 40, 300, 40, team.Key, 22, Color.white);
            gui.Label(380, 200 + row * 40, 250, 40, "" + team.Value, 22, Color.white);
            gui.Label(640, 200 + row * 40, 250, 40, "" + runs, 22, Color.white);
            row++;
        }
        if (gui.Button(111, 531, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }
    }

    #region Event tracking
    /// <summary>
    /// Where Trackevent sends its events: a setting, pointing at this machine.
    /// </summary>
    public string eventTrackerUrl = "http://localhost/event_tracker/trackme.php";
    #endregion
}
