/// <summary>
/// The screen the game is in, and the one it came from (Back buttons return to previousState).
/// </summary>
public static class GameStates
{
    public static GAME_STATE currentState = GAME_STATE.LOADING;
    public static GAME_STATE previousState = GAME_STATE.LOADING;

    public static void SetCurrent_State_TO(GAME_STATE state)
    {
        previousState = currentState;
        currentState = state;
    }
}
