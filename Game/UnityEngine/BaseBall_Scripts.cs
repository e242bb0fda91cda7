/*
 * Declares shared enumerations that name on-screen effects, bowler hand and style, group table
 * columns, and the states of the bowler, camera, batsman and fielder, plus a parameterless void
 * delegate. Every member except three bowler states takes its position as its integer value, so
 * inserting or reordering members changes the numbers of the members after it.
 */
using UnityEngine;
using System.Net.NetworkInformation;
using UnityEngine.UI;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    #region Enums
    /// <summary>
    /// NONE comes last, so it holds 16, one past the sixteen named effects.
    /// </summary>
    public enum EFFECTS
    {
        EFFECT_1_RUN,
        EFFECT_2_RUNS,
        EFFECT_3_RUNS,
        EFFECT_4_RUNS,
        EFFECT_6_RUNS,
        EFFECT_50_RUNS,
        EFFECT_100_RUNS,
        EFFECT_FREE_HITS,
        EFFECT_NO_BALL,
        EFFECT_NOT_OUT,
        EFFECT_OUT,
        EFFECT_POWER_PLAY,
        EFFECT_RUN_OUT,
        EFFECT_WIDE,
        MAIN_MENU_CHARACTER,
        DUCK_ANIMATION,
        NONE,
    };
    public enum BOWLER_HAND_TYPE
    {
        RH_BOWLER,
        LH_BOWLER,
    };
    public enum BOWLER_TYPE
    {
        FAST_BOWLER,            //OVERARM BOWLING
        MEDIUM_FAST_BOWLER,     //OVERARM BOWLING
        SPIN_BOWLER,            //OFF-BREAK
        ALL_ROUNDER,
        NONE,
    };
    public enum GROUP_TABLE
    {
        WIN,
        LOST,
        TIED,
        POINTS,
    }
    /// <summary>
    /// Any method with no parameters and no return value can be assigned to it.
    /// </summary>
    public delegate void CurrentState();
    #region STATES_SCOPE
    /// <summary>
    /// IDLE through FIELDER take 0 to 6, and the last three are fixed at 11, 12 and 15, leaving 7
    /// to 10, 13 and 14 unnamed; a fifth member added after FIELDER would take 11 and share a value
    /// with BOWLER_FAST_RUN.
    /// </summary>
    public enum BOWLER_STATES
    {
        IDLE,
        IDLE_TO_RUN_POSE,
        RUNCYCLE,
        THROWBALL,
        BODY_SETTLEMENT_1,
        WALKCYCLE,
        FIELDER,
        BOWLER_FAST_RUN = 11,
        BOWLER_SPIN_RUN = 12,
        BOWLER_RETURN_BACK = 15,
    };
    public enum CAMERA_TYPES
    {
        SHOW_ENTIRE_GROUND_VIEW,  // SHOWS WHOLE GROUD FROM TOP
        SHOW_PITCH,    // SHOWS PITCH/STADIUM
        SMOOTH_LOOK_AT_BALL,   //  SMOOTHLY LOOKS AT MOVING BALL
        FOLLOW_BOWLER,  // FOLLOWS BOWLER/SHAKES LIT BIT 
        SMOOTH_FOLLOW_BALL,
        JUST_LOOK_AT_BALL,      //LOOKS AT BALL
        SWITCH_TO_NEAREST_STADIUM_CAMERA,
        SHOW_UMPIRE_DECISION,
        STEADY,
        WK_STUMPING_CAMERA,
        DISSAPOINTMENT_Camera,
        EXIT_GROUND_CAMERA,
        BATSMAN_ENTRING_GROUND_CAMERA,  // BATSMAN CAMERA
        TOSS_CAMERA,
        BOWLER_RETURN_BACK,
        SHOW_CHEERS_GIRLS,
    }
    /// <summary>
    /// Each of the fourteen shots from HOOK (0) to PULL (13) has its return 22 places later, with
    /// HOOK_RETURN at 22; the bounce and upper-cut shots instead sit next to their returns,
    /// HOOK_BOUNCE at 41 and HOOK_BOUNCE_RETURN at 42, and NONE ends the list at 53.
    /// </summary>
    public enum BATSMAN_STATES
    {
        HOOK,
        LEG_GLANCE,
        BYE_AREA,
        SCOOP,
        LATE_CUT,
        SQUARE_CUT,
        FRONTFOOT_COVER_DRIVE,
        COVER_DRIVE,
        FRONTFOOT_OFF_DRIVE,
        OFF_DRIVE,
        STRAIGHT_DRIVE,
        ON_DRIVE,
        BIG_SHOT,
        PULL,
        IDLE_TAP,
        RUN,
        IDLE_STAND,
        IDLE_STAND_TO_TAP,
        SKIP_SHOT,
        RUNNER_STAND, // whenm a batsman stops running
        RUNNER_RUNUP, // when batsman has to run again after stop running
        CANCEL_RUN,
        HOOK_RETURN,
        LEG_GLANCE_RETURN,
        BYE_AREA_RETURN,
        SCOOP_RETURN,
        LATE_CUT_RETURN,
        SQUARE_CUT_RETURN,
        FRONTFOOT_COVER_DRIVE_RETURN,
        COVER_DRIVE_RETURN,
        FRONTFOOT_OFF_DRIVE_RETURN,
        OFF_DRIVE_RETURN,
        STRAIGHT_DRIVE_RETURN,
        ON_DRIVE_RETURN,
        BIG_SHOT_RETURN,
        PULL_RETURN,
        CREASE_BAT,
        DISSAPOINTMENT,
        EXIT_GROUND,
        BATSMAN_ENTER_GROUND_TYPE_1,
        BATSMAN_ENTER_GROUND_TYPE_2,
        HOOK_BOUNCE,
        HOOK_BOUNCE_RETURN,
        PULL_BOUNCE,
        PULL_BOUNCE_RETURN,
        LEG_GLANCE_BOUNCE,
        LEG_GLANCE_BOUNCE_RETURN,
        SQUARE_CUT_BOUNCE,
        SQUARE_CUT_BOUNCE_RETURN,
        LATE_CUT_BOUNCE,
        LATE_CUT_BOUNCE_RETURN,
        UPPER_CUT,
        UPPER_CUT_RETURN,
        NONE,
    };
    public enum BATSMAN_TYPE
    {
        RH_BATSMAN,
        LH_BATSMAN,
    };
    /// <summary>
    /// Unlike the effect, batsman-state and bowler-type enums, it has no NONE member, so its
    /// default value is IDLE (0).
    /// </summary>
    public enum FIELDER_STATES
    {
        IDLE,
        MOVE_TOWARDS_BALL,
        PICK_AND_THROW_TOWARD_WICKET_KEEPER,
        WALK,
        CATCH_MID,
        CATCH_JUMP,
        APPEAL,
        PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR,
        CATCH_BOWLER,
        DIVE_LEFT,
        DIVE_RIGHT,
        UNDER_ARM_THROW,
        WAIT_FOR_BALL_TO_COME_CLOSE,
    }
    #endregion
    #endregion
}
