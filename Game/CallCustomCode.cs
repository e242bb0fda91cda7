/*
 * Asks a server-side custom code routine for the current time and turns the reply into a countdown
 * value, a label and screen positions for a weekly indicator. CallTime builds the request body and
 * runs the routine through the service from GameManager.sp. The result reaches the nested
 * callback, and a synchronous throw goes to the same callback's OnException. OnSuccess reads the
 * leading day token of "time": Monday to Saturday set a day count and call SetForDays, while
 * Sunday reads "rem" and flags the end of the weekly tournament when six hours or fewer remain.
 * Results are published through the static fields day, typeofRemainingtime and timestatus and
 * through fields on GameManager.SharedInstance.
 */
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp;
using SimpleJSON;
using System.Collections;
using UnityEngine;

public class CallCustomCode : MonoBehaviour
{

    ServiceAPI sp;
    public static CallCustomCode customCode;
    static string name = "CustomTime";
    JSONClass jsonBody;
    public static string day = string.Empty;
    public static string typeofRemainingtime =string.Empty;
    public static string timestatus = string.Empty;
    // Use this for initialization
    void Awake()
    {
        // Keeps the first instance as the shared customCode, and later instances do not replace
        // it.
        if (customCode == null)
        {
            customCode = this;
        }
    }
    public void CallTime()
    {
        name = "Custom";
        CustomCodeService customCodeService = GameManager.sp.BuildCustomCodeService();
        jsonBody = new JSONClass();
        jsonBody.Add("Company", "Shephertz");
        jsonBody.Add("name", "sampleuser");
        try {
            // The result arrives later in CustomCallBacknew.OnSuccess or OnException, not as a
            // return value.
            customCodeService.RunJavaCode(name, jsonBody, new CustomCallBacknew());
        }
        catch (System.Exception e)
        {
            new CustomCallBacknew().OnException(e);
        }
    }
    public class CustomCallBacknew : com.shephertz.app42.paas.sdk.csharp.App42CallBack
    {

        public void OnSuccess(object response)
        {
            JObject jsonobject = (JObject)response;
            string timeText = jsonobject["time"].ToString();
            string[] timeParts = timeText.Split(' ');
            // Takes the first space-separated token of the time value, uppercased and with
            // quotation marks stripped, so a value such as "Mon 10:00" gives MON. A token outside
            // the seven cases matches nothing and leaves every field unchanged.
            string dayName = timeParts[0].ToUpper().Trim('"');
            switch (dayName)
            {
                #region Weekdays
                case "MON":
                    // The day count falls by one per weekday, from 7 on Monday to 2 on Saturday.
                    day = "7";
                    typeofRemainingtime = "Days";
                    SetForDays();

                    timestatus = "Left";
                    break;
                case "TUE":
                    day = "6";
                    typeofRemainingtime = "Days";
                    SetForDays();

                    timestatus = "Left";
                    break;
                case "WED":
                    day = "5";
                    typeofRemainingtime = "Days";
                    SetForDays();

                    timestatus = "Left";
                    break;
                case "THU":
                    day = "4";
                    typeofRemainingtime = "Days";
                    SetForDays();
                   
                    timestatus = "Left";
                    break;
                case "FRI":
                    day = "3";
                    typeofRemainingtime = "Days";
                   
                    SetForDays();

                     timestatus = "Left";
                    break;
                case "SAT":
                    day = "2";
                    typeofRemainingtime = "Days";
                   
                    SetForDays();

                     timestatus = "Left";
                    break;
                #endregion
                case "SUN":
                    timestatus = "Remaining";
                    
                    // Decodes the response a second time as a Hashtable to read "rem", which is
                    // then split on colons, with the first part taken as hours.
                    Hashtable reply = MiniJSON.jsonDecode(response.ToString()) as Hashtable;
                    typeofRemainingtime = "Time";
                    GameManager.SharedInstance.dayindicatorx = 492.5f;
                    GameManager.SharedInstance.dayindicatory = 21.52f;
                   

                    GameManager.SharedInstance.timestatusPosX = 690.22f;
                    GameManager.SharedInstance.timestatusPosY = 33.4f;

                    day = reply["rem"] as string;
                    string[] hourParts = day.Split(':');
                    string hrsTournament = hourParts[0];
                    int hours = 0;
                    try
                    {
                        // For a rem of "05:30:00", hours is 5, which is at most 6, so the
                        // end-of-week flag is set. An unparsable hour falls back to 0 and also
                        // sets it. This code only ever sets the flag to true.
                        hours = int.TryParse(hrsTournament, out hours) ? hours : 0;
                        if (hours <= 6)
                        {
                            GameManager.SharedInstance.isendweeklytournament = true;
                        }
                    }
                    catch (System.Exception e)
                    { 
                    
                    }
                    break;
            }
        }
        /// <summary>
        /// Moves the indicator and the status text to the layout used when a day count is shown
        /// rather than a time.
        /// </summary>
        private void SetForDays()
        {
            GameManager.SharedInstance.dayindicatorx = 499.41f;
            GameManager.SharedInstance.dayindicatory = 4.53f;

            GameManager.SharedInstance.timestatusPosX = 783.6f;
            GameManager.SharedInstance.timestatusPosY = 40.85f;
        }
        public void OnException(System.Exception e)
        {
            com.shephertz.app42.paas.sdk.csharp.App42Log.Console("get exception :  >>>>>>>>>>>>" + e);

        }
    }
}
