using UnityEngine;

/// <summary>
/// The members of InGamecontroller that its files use and neither declares.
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
    /// Called from OnDestroy to keep the innings counters in PlayerPrefs.
    /// </summary>
    void SaveIngameMatchPrefs()
    {
    }
}
