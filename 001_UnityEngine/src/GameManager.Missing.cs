using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

/// <summary>
/// The members of GameManager that the other GameManager files use and none of them declares.
/// Tables and settings that start-up fills are left unset here.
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
    public App42CallBack callBack;
    public ILeaderBoard myleaderboard;
    public FaceBookLoginmanager myfbloginmanager;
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
    public bool isActiveLeaderBoard;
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
    public Dictionary<string, string> Bowler_Type;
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

    public void moveBanner()
    {
    }

    public void moveBannerForWeekly()
    {
    }

    public void moveBannerIPL()
    {
    }

    public void BetDeduction()
    {
    }

    public void GetTeamDetails()
    {
    }

    public void ResetGroupsPointTable()
    {
    }

    public void saveGroupTable()
    {
    }

    public void setJumpToSemiFinal_From_Menu()
    {
    }

    public void Tournament_PopUp()
    {
    }

    public void SetScroll_Position()
    {
    }

    public void TimeAPI()
    {
    }

    /// <summary>
    /// No bowler list is drawn, so a touch selects no row.
    /// </summary>
    public int TouchToRowIndex_PlayerBowling(Vector2 touchPos)
    {
        return -1;
    }

    public IEnumerator WaitForT20_LeaderBoardLoad()
    {
        yield break;
    }
}
