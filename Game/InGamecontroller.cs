/*
 * Holds the per-match state of a Unity MonoBehaviour: flags for game modes, toss, free hit and
 * powers, counters for balls, overs, runs, wickets, extras and hit streaks, and references to
 * scene transforms, materials, animation clips and HUD layout values. Unity serializes the public
 * fields, so values saved in a scene or prefab replace the initializers written here. Private
 * fields are not serialized and start from their declared or default values. Two static fields
 * hold one value shared by every instance. The partial modifier lets the class's other members be
 * declared in other files.
 */
using UnityEngine;
using System.Collections;
public partial class InGamecontroller : MonoBehaviour
{

    /// <summary>
    /// Unity serializes public bool fields, so the false written here applies only until a value is
    /// saved on the component; after that the saved inspector value wins.
    /// </summary>
    public bool isOneRun = false;
    public INGAME_STATES currentState;
    public CurrentState _currentState;

    public bool isPlayerBatting = false;
    public bool takeRunDecision = false;


    public bool isLaftShot = false;

    public bool isAllSubChallengeUnlock = true;
    public bool isBowlingOnly = false;

    public bool isBattingOnly = false;

    public bool isBattingBowling = false;

    public bool isFreeHit = false;

    public bool isResetFreeHitFlag = false;

    /// <summary>
    /// Being private and unmarked, this field is not serialized and always starts as false when the
    /// component is created.
    /// </summary>
    bool isEnableFieldingSelection = false;
  
	public bool showSideSelectionBtn = false;



    public Transform playerBatsMan_RH;
    public Transform OpponentBatsMan_RH;

    /// <summary>
    /// Unity serializes public arrays and fills them from the inspector, so the array's length is
    /// whatever was assigned there and is not fixed by this code.
    /// </summary>
    public Transform[] RunPositons;
    public bool isLeftSideBowler = true;

    public AnimationClip[] BatsmanAnimationClips;
    public AnimationClip[] FieldersAnimationClips;


    public Material playerMaterial;
    public Material playerPropsMaterial;
    public Material PlayerhelmetPropsMaterial;
    public Material OpponenthelmatePropsmaterial;
    public Material WicketkeeperHelmateMaterial;
    public Material RunnerHelmateMaterial;

    public Material opponentMaterial;
    public Material opponentPropsMaterial;

    public Material RunnerMaterial;
    public Material RunnerPropsMaterial;

    public Material fielderMaterial;
    public Material FielderPropsMaterial;



    public Material UmpireMaterial;
    public Transform stumps;

    public Transform ExitPosition;
    public Transform BatsManEnterPosition;
    public Transform RunnerEnterPosition;
    GameObject TossUmpireObject;
    GameObject TossPlayerCaptain;
    GameObject TossOpponentCaptain;
    GameObject StumpsObject;
    public Transform[] FieldingPositions;
  



    public bool showBowlingTutorial = false;
    public bool showBattingtutorial = false;

    public bool showPlayerSelectScreenAtStart = false;
    public bool showFunModeTutorial = false;
    public bool readytoplayflag = false;
    bool facebookpostflag = false;


    #region Power bools
    public bool use_Power_SpringBat;
    public bool use_Power_VampireBatsMan;
    public bool use_Power_BatMadUmpire;
    public bool use_Power_JumpToSemiFinal;
    public bool use_Power_FireBall;
    public bool use_Power_SpeedBall;
    public bool use_Power_BallMadUmpire;
    #endregion

    public int Xpos;
    public int Ypos;

    public string DataPrefix;

    public TextAsset subChallenges_one_Target;

    public string Mydata;
    /// <summary>
    /// Private and never serialized, so it stays null until code assigns it; indexing it before
    /// then throws.
    /// </summary>
    string[] SC_one_Target;

    public string[] ObjectiveTexts_First;
    public string[] ObjectiveTexts_Second;

    /// <summary>
    /// Each of the five run-target arrays is sized independently in the inspector, so they need not
    /// have the same length.
    /// </summary>
    public int[] TargetRuns_QC1;
    public int[] TargetRuns_QC2;
    public int[] TargetRuns_QC3;
    public int[] TargetRuns_QC4;
    public int[] TargetRuns_QC5;

    public GameObject Ball_Trail;

    /// <summary>
    /// These five non-generic lists store elements as object, so values read back need a cast.
    /// Unity does not serialize ArrayList, so each list starts empty from its inline initializer on
    /// every run rather than keeping inspector data.
    /// </summary>
    public ArrayList BallsTypeList = new ArrayList();
    public ArrayList WicketSequenceList = new ArrayList();
    public ArrayList FourSequenceList = new ArrayList();
    public ArrayList SixSequenceList = new ArrayList();
    public ArrayList RunsSequenceList = new ArrayList();


    /// <summary>
    /// As a static field it belongs to the type rather than to any one component, so its value
    /// survives scene reloads for as long as the application runs.
    /// </summary>
    public static int previousAdsoverno;
    public int TotalOversToPlay;
    public int NoOfBallsThrown = 0;
    public int goodBallCnt = 0;
    public int NoOfOversDone = 0;

    public int TotalGameExtras = 0;
    public int OverExtras = 0;

    public int WicketCount = 0;
    public int TargetRuns;

    public int THE_DESOLATOR_overWicketCount;
    public int THE_WRECKING_BALL_overWicketCount;

    public int HatrickCount = 0;
    public int TournamentWicketCount;
    public int TotalWicketCount;


    public int HatrickMaidenOvers = 0;
    public float RunRate = 0;

    public int FourHatrickCount = 0;
    public int SixHatrickCount = 0;

    public int WicketsAtStartOfOver = 0;

    public int MatchPartnerShip = 0;
    public int InitialMatchRuns;
    public int PlayerTeamRuns;
    public int OpponentTeamRuns;
    public int CurrentMatchRuns;
    public int RunsAtStartOfOver = 0;

    public int Achievement_RunsAtStartOfOver_20;
    public int Achievement_RunsAtStartOfOver_30;
    public int Temp4sHattrik;
    public int Temp6sHattrik;


    public bool isSixBallOneRunEach;
    public bool ishattrikDone;
    public int sixHitCount_POWER_HITTER;
    public int sixHitCount_ThunderBlade;
    public int fourHitCount_serialHitter;
    public int fourHitCount_BoundaryBlaster;


    public bool Check_RAISE_TO_BAT;
    public bool Check_QUICK_HITTER;
    public bool Check_RUN_MACHINE;
    public bool Check_MASTER_BLASTER;
    public bool Check_BATSMEN_DILEMMA;
    public bool Check_BATSMEN_NIGHTMARE;
    public bool Check_BALL_BLASTER;
    public bool Check_GOLDEN_OVER_BAT;


    public int sixHitCount_QUICK_CHALLANGE1 = 0;
    public int fourHitCount_QUICK_CHALLANGE1 = 0;

    public int sixHitCount_SC_FIRST = 0;
    public int fourHitCount_SC_FIRST = 0;


    #region Star Counters
    /// <summary>
    /// All fifteen counters are int fields with no initializer, so each starts at 0 unless the
    /// inspector sets another value.
    /// </summary>
    public int SC1_First_StarCounter;
    public int SC1_Second_StarCounter;
    public int SC1_Third_StarCounter;
    public int SC1_Four_StarCounter;
    public int SC1_Five_StarCounter;
    public int SC1_Six_StarCounter;
    public int SC1_Seven_StarCounter;
    public int SC1_Eight_StarCounter;
    public int SC1_Nine_StarCounter;
    public int SC1_Ten_StarCounter;
    public int SC1_Eleven_StarCounter;
    public int SC1_Tweleve_StarCounter;
    public int SC1_Thirteen_StarCounter;
    public int SC1_Fourteen_StarCounter;
    public int SC1_Fifteen_StarCounter;
    #endregion






    public bool primaryObj = false;
    public bool secondaryObj1 = false;
    public bool secondaryObj2 = false;

    public int runsRequireToWin = 0;
    public int ballsRemaining = 0;
    /// <summary>
    /// Private, so never saved with the scene; it begins at 0 on every load.
    /// </summary>
    float ReqRunRate = 0;
    public bool inningChange = false;
    public bool MatchEnd = false;
    public int CurrentCoinsEarned = 0;
    public bool isPlayerTeamWin = false;
    public bool isMatchDraw = false;


    public int Total_Coins;
    public int Total_PowerUp;

    public bool CoroutineCalled = false;
    public bool stopCoroutine = false;

    public Fielder[] Fielders;
    public int FieldingIndex;

    /// <summary>
    /// The -1 start value lies outside every valid array index, so the first comparison against a
    /// real index (0 or above) never matches it.
    /// </summary>
    private int FielderIndexPrev = -1;

    /// <summary>
    /// Holds eight three-letter codes; as a private array it is not serialized, so only this
    /// initializer supplies its contents.
    /// </summary>
    private string[] CountryNames = { "KKR", "RAJ", "CHE", "DEL", "PJB", "MUM", "BGL", "HYD" };

    /// <summary>
    /// The twenty entries are the same ten labels repeated in the same order, so index i and index
    /// i + 10 give the same text for any i from 0 to 9.
    /// </summary>
    private string[] FieldingType = { "Normal 1", "Normal 2", "Normal 3", "Open 1", "Open 2", "Open 3", "Open 4", "Defend 1", "Defend 2", "Defend 3",

									"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1", "Defend 2","Defend 3"
	};

    public Material umpireMaterial;

    public bool showLiveScore = false;

    public bool isDisplayHud;
    public int tempw;
    public int tempx;
    public int tempy;
    public int temph;

    public bool showRunRate = false;
    public bool showLaftButton = false;
    public bool showStrokeButton = false;
    public bool showBackView = false;

    /// <summary>
    /// Rect takes x, y, width and height, so this area starts at (768, 403) and covers 110 by 130
    /// units; the inspector may change it.
    /// </summary>
    public Rect FieldViewRect = new Rect(768f, 403f, 110f, 130f);
    public int no_FunBallsPlayed;
    public int no_oldFunBallPlayed;
    public int no_oldMatchRuns;


    // LiveScore effect
    float runRateOffset;
    /// <summary>
    /// Private, so the 32 here cannot be overridden from the inspector, unlike the public
    /// PlateMovement1 below.
    /// </summary>
    private float runrateplatemovement = 32;
    public int waitforsometime = 0;
    public bool isInGameSettingON = false;
    public bool isLaftButtonClicked = false;
    public bool playSoundOnce;
    public bool isshowLiveScore;
    public bool reverse;
    private float PlateOffset;
    float StartTime;
    /// <summary>
    /// The private 62 stays fixed, while PlateMovement1 is public and its 300 can be replaced by a
    /// value saved on the component.
    /// </summary>
    private float PlateMovement = 62;
    public float PlateMovement1 = 300;
    /// <summary>
    /// Static like previousAdsoverno, so every instance reads and writes the same star count.
    /// </summary>
    public static int CurrentStarCount;
    public int HUD_Movement;


    public bool isGemsPopupShown = false;
    public bool isGemsPopupClosed = false;
    public int Previous_Runs;
    public int Runs_GemCount;

    public bool isSelectPowerUp = false;



    // Fun Mode All Variables
    public bool moveDown = false;
    public bool toggleRunButton = true;
    public int x = 0;


    public int y = 0;
    bool playerWinToss = false;

    bool opponentSelectToBat = false;

    public int TossCount = 0;
    public bool isBat = false;

    public bool isStartPlayingFunMode = false;

    public int waittoTap = 0;
    public int waittoChangeSide = 0;

    /// <summary>
    /// The three-argument Color constructor sets alpha to 1; the 0-255 channel values are scaled
    /// to the 0-1 range it takes.
    /// </summary>
    public Color fumModeColor = new Color((float)0 / 255, (float)210 / 255, (float)255 / 255);
    /// <summary>
    /// The float casts are needed because 10 / 255 in integer arithmetic gives 0. With them the
    /// channels come to about 0.039, 0.141 and 0.196.
    /// </summary>
    public Color fumModeBestColor = new Color((float)10 / 255, (float)36 / 255, (float)50 / 255);
    bool reverse1;
    bool isObjectiveAchieved = false;


    /// <summary>
    /// Private and uninitialized, so it is not saved with the scene and starts at 0 each time the
    /// component is created.
    /// </summary>
    float PlateOffset1;






    public bool AIRunDecision = false;

    public bool isShowTapToPlay = false;

    public bool ishudenable;
    public int HitScoreDifference = 0;

}
