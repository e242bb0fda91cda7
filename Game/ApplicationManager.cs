/*
 * Handles Unity application lifecycle events. Pausing calls the background handler and gaining
 * focus calls the foreground handler. Both handlers turn landscape autorotation back on, pause or
 * resume sound, and switch a match in progress to the pause menu. A low-memory warning releases
 * all images, quitting saves PlayerPrefs, and setVendorId keeps a dash-free vendor id in a static
 * field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ApplicationManager : MonoBehaviour
{
    /// <summary>
    /// Stays "NULL" until setVendorId stores a cleaned value.
    /// </summary>
    public static string VendorId = "NULL";

    public ApplicationManager()
    {
    }



    public void applicationDidBecomeActive()
    {
        Debug.Log("UNITY :: applicationDidBecomeActive");
        return;
    }

    public void applicationWillResignActive()
    {
        return;
    }

    public void applicationDidReceiveMemoryWarning()
    {
        Images.ReleaseAllImages();
        return;
    }

    public void applicationWillTerminate()
    {
        return;
    }

    public void applicationWillEnterForeground()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToLandscapeLeft = true;
        MySound.SharedInstance.ResumeSound();

        // Pauses only a live match: GameManager and InGamecontroller must exist, the state must be
        // INGAME, the toss screen and toss result must not be showing, and no ImageDisplay clone
        // may be in the scene.
        if (GameManager.SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME && InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN 
            && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT && GameObject.Find("ImageDisplay(Clone)") == null)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }

        return;
    }

    public void applicationDidEnterBackground()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToLandscapeLeft = true;
        MySound.SharedInstance.PauseSound();

        if (GameManager.SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME && InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN 
            && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT && GameObject.Find("ImageDisplay(Clone)") == null)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }

        return;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Unity passes true when the app is paused; the false case on resume is ignored here,
        // because OnApplicationFocus handles the return.
        if (pauseStatus)
        {
            this.applicationDidEnterBackground();
        }

        return;
    }

    void OnApplicationFocus(bool pauseStatus)
    {
        // True means focus was gained, so returning to the app always runs the foreground handler.
        if (pauseStatus)
        {
            this.applicationWillEnterForeground();
        }

        return;
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        return;
    }

    public void setVendorId(string vendorId = "NULL")
    {
        ApplicationManager.VendorId = vendorId;

        // Example: " ab-cd-12 " becomes "abcd12". A null argument throws at Trim.
        ApplicationManager.VendorId = ApplicationManager.VendorId.Trim().Replace("-", string.Empty);
    }
}
