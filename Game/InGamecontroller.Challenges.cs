/*
 * Tracks the challenge goals for the current match, builds the goal texts and run targets, keeps
 * the game clock from staying stopped, and reloads saved match state. isChallengesAchieved_1 and
 * isChallengesAchieved_2 each serve one challenge set. Each reads the selected challenge index
 * from SwipeScrollableObjects.currentSelectedOption and checks the shared match counters against
 * that challenge's goals, setting primaryObj, secondaryObj1 and secondaryObj2. Those two methods
 * only ever set the flags to true, so each call adds to what earlier calls found. Awake must run
 * before CheckPerBallRuns or LoadValueFromServer, because it creates the lists they read, and
 * OnDestroy saves match prefs and clears the shared instance.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Timers;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public partial class InGamecontroller : MonoBehaviour
{
    /// <summary>
    /// Checks the first challenge set. The method re-reads the live counters on every call, and a
    /// goal met on one call stays met because no flag is cleared here. In every case the primary
    /// goal is a run total that must be reached while myBallNo is 18 or less, which is the first
    /// three six-ball overs.
    /// </summary>
    public void isChallengesAchieved_1()
    {
        // Counts legal balls as completed overs times six plus goodBallCnt. For example, 2 overs
        // done and 4 good balls gives 16, which is inside the 18-ball window. 3 overs and 1 ball
        // gives 19, so from then on the primary goal can no longer become true.
        int myBallNo = NoOfOversDone * 6 + goodBallCnt;

        // Index 0 to 14 picks the challenge, and any other value falls to default and changes
        // nothing. The primary run thresholds in the cases are the same as TargetRuns_QC1 in
        // Awake, so a change to one must be made in both.
        switch (SwipeScrollableObjects.currentSelectedOption)
        {
            case 0:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 30) { primaryObj = true; }
                }

                // The secondary goals have no ball window. They are checked on every call for as
                // long as the match counters keep growing.
                if (fourHitCount_SC_FIRST >= 2) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 2) { secondaryObj2 = true; }
                break;

            case 1:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 43) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 4) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 3) { secondaryObj2 = true; }
                break;

            case 2:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 5) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 3) { secondaryObj2 = true; }
                break;

            case 3:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                // At least one four hat-trick counts, as recorded in FourHatrickCount by code
                // outside this method.
                if (FourHatrickCount >= 1)
                {
                    secondaryObj1 = true;
                }

                if (MatchPartnerShip >= 45) { secondaryObj2 = true; }



                break;

            case 4:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                if (SixHatrickCount >= 1) { secondaryObj1 = true; }
                if (MatchPartnerShip >= 50) { secondaryObj2 = true; }


                break;

        case 5:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 55) { primaryObj = true; }
            }

            if (FourHatrickCount >= 1) { secondaryObj1 = true; }
            if (SixHatrickCount >= 1) { secondaryObj2 = true; }

            break;

        case 6:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 60) { primaryObj = true; }
            }

            if (FourHatrickCount >= 2) { secondaryObj1 = true; }
            if (MatchPartnerShip >= 50) { secondaryObj2 = true; }

            break;

        case 7:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 60) { primaryObj = true; }
            }

            if (SixHatrickCount >= 2)
            {
                secondaryObj1 = true;
            }

            // Either the runner or the striker reaching 50 is enough. Both ends are read because
            // the two batsmen swap ends during play.
            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            {
                secondaryObj2 = true;
            }


            break;

        case 8:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 65) { primaryObj = true; }
            }

            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            { secondaryObj1 = true; }

            if (MatchPartnerShip >= 60)
            { secondaryObj2 = true; }

            break;

        case 9:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 65) { primaryObj = true; }
            }

            if (fourHitCount_SC_FIRST >= 10) { secondaryObj1 = true; }
            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            { secondaryObj2 = true; }

            break;

        case 10:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 65) { primaryObj = true; }
            }

            if (FourHatrickCount >= 3) { secondaryObj1 = true; }
            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            { secondaryObj2 = true; }

            break;

        case 11:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 70) { primaryObj = true; }
            }

            if (FourHatrickCount >= 1) { secondaryObj1 = true; }
            if (SixHatrickCount >= 3) { secondaryObj2 = true; }

            break;

        case 12:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 70) { primaryObj = true; }
            }

            if (sixHitCount_SC_FIRST >= 10) { secondaryObj1 = true; }
            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            { secondaryObj2 = true; }

            break;

        case 13:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 75) { primaryObj = true; }
            }

            // Unlike the 50-run check below, this needs both batsmen at the crease to hold 25 or
            // more each at the same time.
            if ((BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 25) && (BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 25))
            { secondaryObj1 = true; }
            if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
            { secondaryObj2 = true; }

            break;

        case 14:
            if (myBallNo <= 18)
            {
                if (CurrentMatchRuns >= 75) { primaryObj = true; }
            }

            // Reads sixHitCount_ThunderBlade, a counter separate from sixHitCount_SC_FIRST. The
            // Awake text for this challenge asks for six 6's in one over.
            if (sixHitCount_ThunderBlade >= 6) { secondaryObj1 = true; }
            if (MatchPartnerShip >= 75) { secondaryObj2 = true; }

            break;

        default:
            break;

        }
    }
    /// <summary>
    /// Checks the second challenge set. It has the same structure and ball window as the first set,
    /// but its thresholds differ and some goals are new. Its primary run targets are the same as
    /// TargetRuns_QC2.
    /// </summary>
    public void isChallengesAchieved_2()
    {
        int myBallNo = NoOfOversDone * 6 + goodBallCnt;

        switch (SwipeScrollableObjects.currentSelectedOption)
        {
            case 0:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 35) { primaryObj = true; }
                }

                // The log line runs again on every call once four 4's have been reached.
                if (fourHitCount_SC_FIRST >= 4) { Debug.Log("HIT secondaryObj1 true "); secondaryObj1 = true; }

                if (sixHitCount_SC_FIRST >= 2) { secondaryObj2 = true; }
                break;

            case 1:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 40) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 5) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 2) { secondaryObj2 = true; }
                break;

            case 2:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 5) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 3) { secondaryObj2 = true; }
                break;

            case 3:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 5) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 5) { secondaryObj2 = true; }

                break;

            case 4:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 50) { primaryObj = true; }
                }

                if (FourHatrickCount >= 1) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 3) { secondaryObj2 = true; }



                break;

            case 5:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 55) { primaryObj = true; }
                }

                if (SixHatrickCount >= 1) { secondaryObj1 = true; }
                // Applies only while Check_BALL_BLASTER is set. The runs in the over are the
                // current total minus Achievement_RunsAtStartOfOver_20. For example, 40 runs at
                // the start of the over and 66 now gives 26, which meets the 25 needed.
                if (Check_BALL_BLASTER)
                    if (CurrentMatchRuns - Achievement_RunsAtStartOfOver_20 >= 25)
                    {
                        secondaryObj2 = true;
                        Debug.Log("1 secondaryObj2 SixHatrickCount   " + secondaryObj2);
                    }

                break;

            case 6:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 60) { primaryObj = true; }
                }

                if (FourHatrickCount >= 2) { secondaryObj1 = true; }
                if (sixHitCount_SC_FIRST >= 4) { secondaryObj2 = true; }
                break;

            case 7:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 60) { primaryObj = true; }
                }

                if (SixHatrickCount >= 2) { secondaryObj1 = true; }
                if (MatchPartnerShip >= 55) { secondaryObj2 = true; }

                break;

            case 8:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 65) { primaryObj = true; }
                }

                // The same per-over measure as case 5, here gated by Check_GOLDEN_OVER_BAT and
                // based on Achievement_RunsAtStartOfOver_30. For example, 35 runs at the start of
                // the over and 65 now gives exactly 30, which meets the goal.
                if (Check_GOLDEN_OVER_BAT)
                {
                    if (CurrentMatchRuns - Achievement_RunsAtStartOfOver_30 >= 30) { secondaryObj1 = true; }
                }

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                { secondaryObj2 = true; }
                break;

            case 9:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 65) { primaryObj = true; }
                }

                if (fourHitCount_SC_FIRST >= 12) { secondaryObj1 = true; }
                // From here on the per-batsman targets rise above the first set's 50: 55 here,
                // then 60 and 65 in the cases below.
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 55 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 55)
                { secondaryObj2 = true; }
                break;

            case 10:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 65) { primaryObj = true; }
                }

                if (FourHatrickCount >= 3) { secondaryObj1 = true; }
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 60 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 60)
                { secondaryObj2 = true; }
                break;

            case 11:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 70) { primaryObj = true; }
                }
                if (FourHatrickCount >= 1) { secondaryObj1 = true; }
                if (SixHatrickCount >= 3) { secondaryObj2 = true; }
                break;

            case 12:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 75) { primaryObj = true; }
                }

                if (sixHitCount_SC_FIRST >= 12) { secondaryObj1 = true; }
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 65 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 65)
                { secondaryObj2 = true; }

                break;

            case 13:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 75) { primaryObj = true; }
                }

                // Three of the first four PlayerTeam entries must each hold exactly 25 runs, not
                // 25 or more. The sets checked are {0,1,2}, {1,2,3}, {0,2,3} and {0,1,3}. PlayerTeam
                // must hold at least four entries, or the indexing throws.
                if (GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25 ||
                    GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25 ||
                    GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25 ||
                    GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25)
                    secondaryObj1 = true;

                // The same 25-runs-in-one-over test as case 5, so both challenges depend on the
                // Check_BALL_BLASTER flag and the start-of-over snapshot.
                if (Check_BALL_BLASTER)
                {
                    if (CurrentMatchRuns - Achievement_RunsAtStartOfOver_20 >= 25)
                    { secondaryObj2 = true; }
                }

                break;

            case 14:
                if (myBallNo <= 18)
                {
                    if (CurrentMatchRuns >= 78) { primaryObj = true; }
                }

                // isSixBallOneRunEach is consumed when it is read. It sets the goal once and then
                // resets the flag, while secondaryObj1 stays true.
                if (isSixBallOneRunEach)
                {
                    secondaryObj1 = true;
                    isSixBallOneRunEach = false;
                }

                if (MatchPartnerShip >= 78) { secondaryObj2 = true; }

                break;

            default:
                break;

        }
    }


    /// <summary>
    /// Sets isOneRun to true only when every entry in RunsSequenceList equals 1. An empty list
    /// leaves it true. Each entry must unbox to int, and the list must already exist, because Awake
    /// creates it.
    /// </summary>
    public void CheckPerBallRuns()
    {
        isOneRun = true;

        // The loop does not stop at the first entry that is not 1. It scans the whole list, but
        // the result is the same either way.
        for (int i = 0; i < RunsSequenceList.Count; i++)
        {
            if ((int)RunsSequenceList[i] != 1)
                isOneRun = false;
        }
    }

    /// <summary>
    /// The instance is found lazily by searching the scene. If no active InGamecontroller exists,
    /// this returns null and searches again on the next access.
    /// </summary>
    public static InGamecontroller SharedInstance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
            return _instance;
        }
    }

    /// <summary>
    /// Builds the goal texts, the run targets and empty tracking lists, then starts the time-scale
    /// watchdog.
    /// </summary>
    void Awake()
    {
        // Each string is built once from the counter values at the moment Awake runs, so the texts
        // do not update when the counters change later. The array index matches the challenge case
        // number in isChallengesAchieved_1.
        ObjectiveTexts_First = new string[] { "4's Needed = " + (2 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST),
                                                 "4's Needed = " + (4 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
                                                 "4's Needed = " + (5 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 1\r\n\n Partnership Runs = "+MatchPartnerShip +" / 45",
                                                 "Hattrick of 6's = "+SixHatrickCount+" / 1\r\n\n Partnership Runs = "+MatchPartnerShip +" / 50",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 1\r\n\n Hattrick of 6's = "+SixHatrickCount+" / 1",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 2\r\n\n Partnership Runs = "+MatchPartnerShip +" / 50",
                                                 "Hattrick of 6's = "+SixHatrickCount+" / 2\r\n\n Individual Batsman Run = 50",
                                                 "Individual Batsman Run = 50\r\n\nPartnership Runs = "+MatchPartnerShip +" / 60",
                                                 "4's Needed = " + (10 - fourHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 50",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 3\r\n\n Individual Batsman Run = 50",
                                                 "Hattrick of 4's = "+FourHatrickCount+" /1\r\n\n Hattrick of 6's = "+SixHatrickCount+" / 3",
                                                 "6's Needed = " + (10 - sixHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 50",
                                                 "2 Batsman Score = 25 each\r\n\n Individual Batsman Run = 50",
                                                 "Six 6's in One Over\r\n\n Partnership Runs = "+MatchPartnerShip +" / 75"
           };

        // The second set's texts. Index n describes case n of isChallengesAchieved_2, and the
        // texts must be edited together with those thresholds.
        ObjectiveTexts_Second  = new string[] {"4's Needed = " + (4 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST),
                                                 "4's Needed = " + (5 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST),
                                                 "4's Needed = " + (5 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
                                                 "4's Needed = " + (5 - fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (5 - sixHitCount_SC_FIRST),
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 1\r\n\n 6's Needed = "+ (3 - sixHitCount_SC_FIRST),
                                                 "Hattrick of 6's = "+SixHatrickCount+" / 1\r\n\n 25 Runs in One Over",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 2\r\n\n 6's Needed = "+ (4 - sixHitCount_SC_FIRST),
                                                 "Hattrick of 6's = "+SixHatrickCount+" / 2\r\n\nPartnership Runs = "+MatchPartnerShip +" / 55",
                                                 "30 Runs in One Over\r\n\n Individual Batsman Run = 50",
                                                 "4's Needed = " + (12 - fourHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 55",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 3\r\n\n Individual Batsman Run = 60",
                                                 "Hattrick of 4's = "+FourHatrickCount+" / 1\r\n\n Hattrick of 6's = "+SixHatrickCount+" / 3",
                                                 "6's Needed = " + (12 - sixHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 65",
                                                 "3 Batsman Score = 25 each\r\n\n 25 Runs in one Over",
                                                 "1 Run per ball One Over\r\n\n Partnership Runs = "+MatchPartnerShip +" / 78"
                                                };

        // Both arrays are indexed by challenge number. Each value equals the primary run threshold
        // in the matching switch case, for example index 14 holds 75 for the first set and 78 for
        // the second.
        TargetRuns_QC1 = new int[] {30,43,50,50,50,55,60,60,65,65,65,70,70,75,75};
        TargetRuns_QC2 = new int[] {35,40,50,50,50,55,60,60,65,65,65,70,75,75,78};

        // The lists are recreated on every Awake, so a new controller starts with empty ball,
        // wicket, six, four and run sequences until LoadValueFromServer or later play fills them.
        BallsTypeList = new ArrayList();
        WicketSequenceList = new ArrayList();
        SixSequenceList = new ArrayList();
        FourSequenceList = new ArrayList();
        RunsSequenceList = new ArrayList();

        // Time.timeScale outlives a scene, and a clock already stopped when the match loads
        // never brings a scaled-time Invoke due, so the first check is made at once.
        chekForTimeScale();
        // Then after 0.1 s, and every 3 s for the life of this object.
        InvokeRepeating("chekForTimeScale", .1f,3f);
    }

    /// <summary>
    /// Restarts the clock only when GameManager expects normal speed (TimeScale 1) but Unity's
    /// Time.timeScale is 0, and sets the game state back to INGAME. If GameManager's own TimeScale
    /// is anything other than 1, a stopped clock is left as it is.
    /// </summary>
    void chekForTimeScale()
    {
      if(GameManager.SharedInstance != null && GameManager.SharedInstance.TimeScale == 1f&& Time.timeScale==0f)
      {
        GameManager.SharedInstance.setTimeScale(1f);
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
      }
    }

    void OnEnable()
    {

    }

    /// <summary>
    /// Saves only when _instance is set, which happens once SharedInstance has been read. Clearing
    /// _instance afterward makes the next access search the scene again instead of keeping a
    /// destroyed object.
    /// </summary>
    void OnDestroy()
    {

        if (_instance != null)
        {
            SaveIngameMatchPrefs();
        }

        _instance = null;
    }

    /// <summary>
    /// Restores a saved IPL match. It copies wickets, overs, balls thrown, extras and goodBallCnt
    /// from UserIplResponse.playerDataForIpl into the shared instance, then rebuilds BallsTypeList
    /// from PlayerPrefs. All writes go through SharedInstance rather than this object.
    /// </summary>
    void LoadValueFromServer()
    {
        SharedInstance.WicketCount = UserIplResponse.playerDataForIpl.IPLWicketCount;
        SharedInstance.NoOfOversDone = UserIplResponse.playerDataForIpl.IPLNoOfOversDone;
        SharedInstance.NoOfBallsThrown = UserIplResponse.playerDataForIpl.IPLNoOfBallsThrown;
        SharedInstance.NoOfBallsThrown = UserIplResponse.playerDataForIpl.IPLNoOfBallsThrown;
        SharedInstance.TotalGameExtras = UserIplResponse.playerDataForIpl.IPLTotalGameExtrasSET;
        SharedInstance.goodBallCnt = UserIplResponse.playerDataForIpl.IPLgoodBallCnt;

        // Clearing first keeps restored entries from being appended to whatever the list held
        // before. This needs Awake to have created the list already.
        SharedInstance.BallsTypeList.Clear();

        // The count key is read again on each pass. A missing key returns 0, so the loop is
        // skipped and the list stays empty.
        for (int i = 0; i < PlayerPrefs.GetInt("IPLBallsTypeList.Count"); i++)
        {
            // Each entry's key is the base string followed by the index, for example the base plus
            // "3" for the fourth entry. A missing entry key reads as 0 and is cast to the
            // BALL_TYPE with value 0.
            SharedInstance.BallsTypeList.Add((BALL_TYPE)PlayerPrefs.GetInt("IPLBallsTypeList.ToString()" + i));
        }
    }
}
