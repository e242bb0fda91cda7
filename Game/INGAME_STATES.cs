/// <summary>
/// The steps of a match that InGamecontroller.currentState holds, in match order. TOSS_SCREEN
/// comes first, so a new controller starts at the toss.
/// </summary>
public enum INGAME_STATES
{
    TOSS_SCREEN,
    TOSS_RESULT,
    BATSMAN_ENTERING_GROUND,
    SHOW_PITCH,
    READY_TO_PLAY,
    START_BOWLING,
    UMPIRE_DECISION,
}
