using UnityEngine;

/// <summary>
/// InGamecontroller's shared instance, its in-game state change and the match save under the mode's prefix.
/// </summary>
public partial class InGamecontroller : MonoBehaviour
{
    // Backing field of SharedInstance; OnDestroy clears it.
    private static InGamecontroller _instance;

    public void setCurrentInGameStateTo(INGAME_STATES state)
    {
        currentState = state;
    }

    /// <summary>
    /// Called from OnDestroy to keep the innings counters in PlayerPrefs, under the mode's prefix
    /// that GameManager.LoadLevel left in "DataPrefix" for this scene, and under the keys that
    /// LoadValueFromServer, GetTotal_Runs_InGame and resetnormalPrefs read. The unsuffixed
    /// TotalOversToPlay is the menu's setting for the match, so only its "SET" copy is written.
    /// </summary>
    void SaveIngameMatchPrefs()
    {
        string prefix = PlayerPrefs.GetString("DataPrefix");
        PlayerPrefs.SetInt(prefix + "TotalOversToPlaySET", TotalOversToPlay);
        PlayerPrefs.SetInt(prefix + "CurrentMatchRuns", CurrentMatchRuns);
        PlayerPrefs.SetInt(prefix + "CurrentMatchRunsSET", CurrentMatchRuns);
        PlayerPrefs.SetInt(prefix + "TargetRuns", TargetRuns);
        PlayerPrefs.SetInt(prefix + "TargetRunsSET", TargetRuns);
        PlayerPrefs.SetInt(prefix + "WicketCount", WicketCount);
        PlayerPrefs.SetInt(prefix + "WicketCountSET", WicketCount);
        PlayerPrefs.SetInt(prefix + "TotalWicketCountSET", TotalWicketCount);
        PlayerPrefs.SetInt(prefix + "TotalGameExtras", TotalGameExtras);
        PlayerPrefs.SetInt(prefix + "TotalGameExtrasSET", TotalGameExtras);
        PlayerPrefs.SetInt(prefix + "NoOfOversDone", NoOfOversDone);
        PlayerPrefs.SetInt(prefix + "NoOfOversDoneSET", NoOfOversDone);
        PlayerPrefs.SetInt(prefix + "goodBallCnt", goodBallCnt);
        PlayerPrefs.SetInt(prefix + "goodBallCntSET", goodBallCnt);
        PlayerPrefs.SetInt(prefix + "NoOfBallsThrown", NoOfBallsThrown);
        PlayerPrefs.SetInt(prefix + "NoOfBallsThrownSET", NoOfBallsThrown);
        PlayerPrefs.SetInt(prefix + "OverExtras", OverExtras);
        PlayerPrefs.SetInt(prefix + "OverExtrasSET", OverExtras);
        PlayerPrefs.SetFloat(prefix + "RunRate", RunRate);
        PlayerPrefs.SetFloat(prefix + "RunRateSET", RunRate);
        PlayerPrefs.SetInt(prefix + "inningChange", inningChange ? 1 : 0);
        PlayerPrefs.SetInt(prefix + "MatchEnd", MatchEnd ? 1 : 0);
        PlayerPrefs.SetInt(prefix + "runsRequireToWin", runsRequireToWin);
        PlayerPrefs.SetInt(prefix + "ballsRemaining", ballsRemaining);

        // The ball list is kept as a count and one key per ball, the literal text
        // "BallsTypeList.ToString()" followed by the index.
        PlayerPrefs.SetInt(prefix + "BallsTypeList.Count", BallsTypeList.Count);
        for (int i = 0; i < BallsTypeList.Count; i++)
        {
            PlayerPrefs.SetInt(prefix + "BallsTypeList.ToString()" + i, System.Convert.ToInt32(BallsTypeList[i]));
        }

        // Fun mode (the "H" prefix) keeps its runs and balls under keys of its own.
        if (prefix.Equals("H"))
        {
            PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET", CurrentMatchRuns);
            PlayerPrefs.SetInt("no_FunBallsPlayedSET", no_FunBallsPlayed);
        }
    }
}
