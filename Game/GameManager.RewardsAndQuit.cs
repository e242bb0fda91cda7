/*
 * Reward and login calls to the App42 backend, the in-game pop-up, the save on quit and the
 * per-mode PlayerPrefs resets, all as part of GameManager. Server calls first copy the stored
 * login from PlayerPrefs into the static ConstantUserLogin fields, then build a SaveData or
 * DataFetcher with the shared sp and dbName and start it. A failing call only sets the static
 * currentPopUp, which PopUpManager draws and later sets back to NONE. Match progress lives in
 * PlayerPrefs keys prefixed by mode ("Q", "T", "H", "W", "IPL" or DataPrefix), and the quit and
 * reset methods write or clear those same keys.
 */
using System;
using System.Net;

using UnityEngine;

using AssemblyCSharp;

public partial class GameManager : MonoBehaviour
{
		/// <summary>
		/// Saves the player's weekly tournament run total to the collection for the current week,
		/// for logged-in players in a weekly tournament only.
		/// </summary>
		public void SaveRewardDataToServer ()
		{
				if (PlayerPrefs.GetInt ("isLoginAsGuest") == 1 && isPlayingIPL) {
						return;
				}
				// Guests, players for whom weekly play is off, and players after the weekly
				// tournament has ended send nothing.
				if ((PlayerPrefs.GetInt ("isLoginAsGuest") == 1) || !isAllowWeeklyTornament || isendweeklytournament) {
						return;
				}
				if (isPlayingWeekly_Tournament) {
						// Stored server login details are copied in only when the login was marked
						// good with "yes"; otherwise ConstantUserLogin keeps whatever it already
						// holds.
						if (PlayerPrefs.GetString ("ServerLoginCredit") == "yes") {
								ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
								ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
								ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
						} 
						RewardDatabaseWithoutImage reward = new RewardDatabaseWithoutImage ();
						reward.typeOfLogin = isLoginAsFacebookUser ? "facebookUser" : "CustomLogin";
						// The weekly total and the run count saved for the current match are
						// added, e.g. 120 earlier runs plus 35 now gives rewardRun 155.
						reward.rewardRun = PlayerPrefs.GetInt ("Weekly_Tournament_TotalRuns") + PlayerPrefs.GetInt ("WCurrentMatchRunsSET");
						string json = LitJson.JsonMapper.ToJson (reward);
						jsonoutput = json; 
						// The collection name carries the week number, so week "12" writes to
						// "RewardManagement12"; the save is skipped when the reward has an empty
						// userName.
						if (reward.userName != string.Empty) {
								SaveData objSave = new SaveData (sp, json, dbName, "RewardManagement" + PlayerPrefs.GetString ("WeeklyTournamentNo"));
								objSave.Tosavedata ();
						} 
				} 
		}
	
		/// <summary>
		/// Same save as SaveRewardDataToServer but without the weekly permission checks or the run
		/// total, written to the single "RewardCurrentWinnerData" collection.
		/// </summary>
		public void SaveRewardWinnerDataToServer ()
		{
				com.shephertz.app42.paas.sdk.csharp.App42Log.SetDebug (false);
				if (PlayerPrefs.GetInt ("isLoginAsGuest") == 1) {
						return;
				}
				if (isPlayingWeekly_Tournament) {
						if (PlayerPrefs.GetString ("ServerLoginCredit") == "yes") {
								ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
								ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
								ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
						} 
						RewardDatabaseWithoutImage reward = new RewardDatabaseWithoutImage ();
						reward.typeOfLogin = isLoginAsFacebookUser ? "facebookUser" : "CustomLogin";
						string json = LitJson.JsonMapper.ToJson (reward);
						if (reward.userName != string.Empty) {
								SaveData objSave = new SaveData (sp, json, dbName, "RewardCurrentWinnerData");
								objSave.Tosavedata ();
						}
				} 
		}

		/// <summary>
		/// Queries "RewardCurrentWinnerData" by the stored login id; without "yes" credit the id is
		/// whatever ConstantUserLogin already holds.
		/// </summary>
		public void GetRewardCurrentWinnerData ()
		{
				if (PlayerPrefs.GetString ("ServerLoginCredit") == "yes") {
						ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
						ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
						ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
				} 
				// Exceptions from building or starting the fetch are caught and discarded, so the
				// caller gets no sign of failure.
				try {
						string id = ConstantUserLogin.Uniqueid;
						DataFetcher objFetch = new DataFetcher (sp,  dbName, "RewardCurrentWinnerData", "id", id);
						objFetch.FetchRewardWinnerData ();
				} catch (Exception ex) {
				
				} 
		}

		/// <summary>
		/// Unlike GetRewardDatafromServer, this loads the stored login into ConstantUserLogin every
		/// time, whether or not the credit flag is "yes".
		/// </summary>
		public void GetCurrentPlayerRewarddata ()
		{
				string id = string.Empty;
				ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
				ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
				ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
				id = ConstantUserLogin.Uniqueid;
				try {
						DataFetcher objFetch = new DataFetcher (sp, dbName, "RewardManagement" + PlayerPrefs.GetString ("WeeklyTournamentNo"), "id", id);
						objFetch.FetchCurrentUserRewardData ();
				} catch (Exception ex) {
				
				}
		}

		/// <summary>
		/// Fetches this week's reward record for the player; when the credit flag is not "yes", id
		/// stays empty and the query is made with that empty id.
		/// </summary>
		public  void GetRewardDatafromServer ()
		{
			
				string id = string.Empty;
				if (PlayerPrefs.GetString ("ServerLoginCredit") == "yes") {
						ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
						ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
						ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
						id = ConstantUserLogin.Uniqueid;
				} 
				try {
						DataFetcher objFetch = new DataFetcher (sp, dbName, "RewardManagement" + PlayerPrefs.GetString ("WeeklyTournamentNo"), "id", id);
						objFetch.FetchRewardData ();
				} catch (Exception ex) {
				
				}
		}

		/// <summary>
		/// Reads the "Hero Coin" entry of the weekly reward table; RefreshRewardManager and the
		/// pop-up's refresh button call it.
		/// </summary>
		public void GetRewardCoinsInfo ()
		{
				try {
						DataFetcher objFetch = new DataFetcher (sp,  dbName, "WeeklyRewardData", "WeeklyRewardName", "Hero Coin");
						objFetch.FetchRewardinfo ();
				} catch (Exception ex) {
				
				}
		}

		/// <summary>
		/// Starts a FetchData on collectionName with fixed id "Hero Coin"; any exception is
		/// discarded.
		/// </summary>
		public void Checkconnection ()
		{
				try {
						DataFetcher objFetch = new DataFetcher (sp,dbName, collectionName, "id", "Hero Coin");
						objFetch.FetchData ();
				} catch (Exception ex) {
				}
		}

		
		public void GetFbDataformServer ()
		{
		}
		/// <summary>
		/// Fetches the player's record from collectionName by the stored login id, loading the
		/// login from PlayerPrefs first.
		/// </summary>
		public  void GetDataFromServer ()
		{
				string id = string.Empty;


				ConstantUserLogin.emailId = PlayerPrefs.GetString ("ServerLoginID");
				ConstantUserLogin.password = PlayerPrefs.GetString ("ServerLoginpassword");
				ConstantUserLogin.Uniqueid = PlayerPrefs.GetString ("ServerLoginID");
				id = ConstantUserLogin.Uniqueid;
				try {
						Debug.Log ("ConstantUserLogin" + ConstantUserLogin.Uniqueid); 
						DataFetcher objFetch = new DataFetcher (sp, dbName, collectionName, "id", id);
						objFetch.FetchData ();
				} catch (Exception ex) {
				}
		}
	
		/// <summary>
		/// Looks up collectionName by field "Usename" with the entered user name, for sign-up
		/// checks.
		/// </summary>
		public  void GetDataFromServerForSignUpValidity ()
		{
				try {
						DataFetcher objFetch = new DataFetcher (sp, dbName, collectionName, "Usename", ConstantUserLogin.userName);
						objFetch.FetchDataForSignUpValidation ();
				} catch (Exception ex) {
						// Any failure ends the connecting state; only the exact message "Value can
						// not be null" also hides the loader and asks for the blank-name pop-up.
						isTryToConnectServer = false;
						if (ex.Message == "Value can not be null") {
								if (IGameLoading._loadingmanager != null) {
										IGameLoading._loadingmanager.SetLoader (false);
								}
								currentPopUp = POP_TYPE.USERNAMENULL;
						}
				} 
		}
		
		/// <summary>
		/// Static, so any code can raise a pop-up by setting it; PopUpManager reads the backing
		/// field _currentPopUp directly.
		/// </summary>
		public static POP_TYPE currentPopUp {
				get { return _currentPopUp; }
				set { _currentPopUp = value;}
		}

		/// <summary>
		/// Draws the current pop-up with the immediate-mode GUI and handles its buttons, so it must
		/// run on every GUI pass while a pop-up is up.
		/// </summary>
		public void PopUpManager ()
		{ 
				// With no pop-up nothing is drawn, so the NONE case in the switch below is not
				// reached from here.
				if (currentPopUp == POP_TYPE.NONE)
						return;
				if (IGameLoading._loadingmanager != null) {
						IGameLoading._loadingmanager.SetLoader (false);
				}
				// Unity draws a lower GUI.depth over higher ones, so -90 keeps the pop-up over
				// other GUI drawn at higher depth.
				GUI.depth = -90;
				GUI.enabled = true;
				
				gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);
				switch (_currentPopUp) {
				case POP_TYPE.NONETWORK:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Network Error occur", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.NOTACESSTOFB:
						isPop = true;
						gui.Label (285, 140, 390, 280, "No Access to Facebook Server", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.SERVERERROR:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Server not Responding", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.WRONGSYSTEMDATE:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Please Check Sytem Time ", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.ALREADY_EXIST_USER:
						isPop = true;
						gui.Label (285, 140, 390, 280, "User  with Same id already Exist", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.PASSWORDMISMATCH:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Password  didn't Match", 24, Color.white, TextAnchor.UpperCenter);
						break;	
				case POP_TYPE.NONE:
						isPop = false;
						break;
				case POP_TYPE.USERNAMENULL:
						isPop = true;
						gui.Label (285, 140, 390, 280, "UserName/ID can not be blank", 24, Color.white, TextAnchor.UpperCenter);
						break;	
				case POP_TYPE.PASSWORDNULL:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Password can not be blank", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.EMAILISINVALID:
						isPop = true;
						gui.Label (285, 140, 390, 280, "Please Enter Valid EmailId", 24, Color.white, TextAnchor.UpperCenter);
						break;
				// Both this and the user-name-taken case clear the "yes" credit on every frame
				// they are shown, so later reward calls stop loading the stored login.
				case POP_TYPE.USERNOTAUTHENTIATION:
						PlayerPrefs.SetString ("ServerLoginCredit", "no");
						isPop = true;
						gui.Label (285, 140, 390, 280, "Authentication Fail", 24, Color.white, TextAnchor.UpperCenter);
						break;
				// Also clears the user-name-free and login-success flags so a sign-up in progress
				// is not treated as done.
				case POP_TYPE.USERNAMEALREADYEXIST:
						PlayerPrefs.SetString ("ServerLoginCredit", "no");

						DataFetcher.FetchDataResponse.IsUserNameNotExists = false;
						UserResponse.isSuccesfulLogin = false;
						isPop = true;
						gui.Label (285, 140, 390, 280, "UserName Already Exist", 24, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.GAMEEXIT:
						isPop = true;
						gui.Label (285, 120, 390, 280, " Do you want to Exit?", 32, Color.white, TextAnchor.UpperCenter);
						break;	
				// Push messages show the pushMessage text and do not set isPop; they are closed by
				// the mouse check after the switch.
				case POP_TYPE.PUSHMESSAGE:
						gui.Label (285, 120, 390, 280, pushMessage, 32, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.ALREADYPLAYEDTODAYIPL:
						isPop = true;
						gui.Label (285, 120, 390, 280, "Today your not able to Play IPL ", 32, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.ISSUEINFBCONNECTIVITY:
						isPop = true;
						gui.Label (285, 120, 390, 280, "Issue With FB Connectivity Login As Guest ", 32, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.ISSUEWITHLOGINWITHSERVER:
						isPop = true;
						gui.Label (285, 120, 390, 280, "Issue With Network Connectivity Login As Guest ", 32, Color.white, TextAnchor.UpperCenter);
						break;
				
				case POP_TYPE.FACEBOOKLOGIN:
						isPop = true;
						gui.Label (285, 120, 390, 280, " Login  using Facebook to Challenge/Invite friends ", 32, Color.white, TextAnchor.UpperCenter);
						break;
			case POP_TYPE.GUESTLOGIN_FACEBOOKPOPUP:
						isPop = true;
						gui.Label (285, 120, 390, 280, " Login  using Facebook/Server to proceed ", 32, Color.white, TextAnchor.UpperCenter);
						break;
				case POP_TYPE.LIVEMATCH_MESSAGE:
						isPop = true;
						gui.Label (285, 120, 390, 280, " Coming Soon ", 32, Color.white, TextAnchor.UpperCenter);
						break;
				default:
						break;
														
				}
			

				GUI.enabled = true;
				// A push message closes on any left mouse press, not only on the OK button, which
				// is drawn for it as well.
				if (_currentPopUp == POP_TYPE.PUSHMESSAGE && Input.GetMouseButtonDown (0)) {
						isTryToConnectServer = false;
						currentPopUp = POP_TYPE.NONE;
						if (IGameLoading._loadingmanager != null) {
								IGameLoading._loadingmanager.SetLoader (false);
						}
						isPop = false;
				}
			
				// Only the two connectivity pop-ups get the pair of guest OK and refresh buttons;
				// every other pop-up gets the single OK at the end.
				if (_currentPopUp == POP_TYPE.ISSUEINFBCONNECTIVITY || _currentPopUp == POP_TYPE.ISSUEWITHLOGINWITHSERVER) {
						// OK here switches to guest play: guest flag set, weekly play off,
						// progress reset to a fresh 2000-coin profile, then back to the main menu.
						if (gui.Button (503, 377, 152, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty)) {
								if (IGameLoading._loadingmanager != null) {
										IGameLoading._loadingmanager.SetLoader (true);
								}
								PlayerPrefs.SetInt ("isLoginAsGuest", 1);
								isAllowWeeklyTornament = false;
								IngameFlag = false;
								Total_PowerUp = 0;
								Total_Coins = 2000;
								Total_Runs = 0;
								Total_level = 1;
								Weekly_Total_PowerUp = 0;
								PlayerPrefs.SetInt ("Initial_coin", 2000);
								PlayerPrefs.SetInt ("Total_PowerUp", 0);
								PlayerPrefs.SetInt ("Total_Runs", 0);
								PlayerPrefs.SetInt ("WTotal_PowerUp", 0);
								GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
								// Asks for the weekly pop-up message before the pop-up is closed.
								PushWeekly_TournamentMessage ();
								isTryToConnectServer = false;
								currentPopUp = POP_TYPE.NONE;
								if (IGameLoading._loadingmanager != null) {
										IGameLoading._loadingmanager.SetLoader (false);
								}
								isPop = false;
						}
						// Closes the pop-up and retries login according to the last successful login
						// type. Any value other than "fb" or "custom" falls back to the Facebook login state.
						if (gui.Button (318.3f, 374.3f, 159, 76, IMAGE_TYPE.BTN_REFRESH_NORMAL, IMAGE_TYPE.BTN_REFRESH_ACTIVE, false, null, string.Empty)) {
								isTryToConnectServer = false;
								currentPopUp = POP_TYPE.NONE;
								isPop = false;
								GetRewardCoinsInfo ();
								if (PlayerPrefs.GetString ("isSucessfulLogin") == "fb") {
										GameStates.SetCurrent_State_TO (GAME_STATE.MAINMENU_FBLOGIN);
								} else if (PlayerPrefs.GetString ("isSucessfulLogin") == "custom") {
										AutoCustomLogin ();
								} else {
										GameStates.SetCurrent_State_TO (GAME_STATE.MAINMENU_FBLOGIN);
								}
								
						}
				} else if (gui.Button (407.6f, 359, 152, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty)) {
						isTryToConnectServer = false;
						currentPopUp = POP_TYPE.NONE;
						if (IGameLoading._loadingmanager != null) {
								IGameLoading._loadingmanager.SetLoader (false);
						}
						isPop = false;
				}
		}
		/// <summary>
		/// Opens a blocking web request to a fixed address; true if the stream opens, false on any
		/// exception. The calling thread waits until it succeeds or fails.
		/// </summary>
		public static bool CheckForInternetConnection ()
		{
				try {
						using (var client = new WebClient()) {
								using (var stream = client.OpenRead ("http://www.google.com")) {
										return true;
								}
						}
				} catch {
						return false;
				}
		}

		public void PushWeekly_TournamentMessage ()
		{
      
				try { 
						DataFetcher objFetch = new DataFetcher (sp,  dbName, "WeeklyPopUp", "id", "Info");
						objFetch.Fetch_WeeklyPopmessage ("week");
				} catch (Exception ex) {
       
				}
		}
		/// <summary>
		/// Runs when the application quits: the level and group table are stored and PlayerPrefs
		/// flushed to disk before the server save begins, so local data is saved whatever the
		/// server call does.
		/// </summary>
		void OnApplicationQuit ()
		{		
				
				SetGameLevel ();
                                saveGroupTable ();
		        PlayerPrefs.Save ();
				SavePlayerDataToServer ();
		}
   
		/// <summary>
		/// Marks a resumable match for the active mode, saves its state under that mode's prefix,
		/// flushes PlayerPrefs and then saves to the server.
		/// </summary>
		void OnApplicationKill ()
		{		
				SetGameLevel ();
                saveGroupTable ();
	
				
			// This chain checks weekly before IPL and sets GroupNormal to 0 for those two modes
			// and 1 for all others; the chain below checks IPL first.
			if (SharedInstance.isPlayingWeekly_Tournament) {
                        PlayerPrefs.SetInt ("WisShowGameSaveDataPopup", 1);
                        PlayerPrefs.SetInt("GroupNormal", 0);
				}
			else if (SharedInstance.isPlayingIPL) {
				PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 1);
				PlayerPrefs.SetInt("GroupNormal", 0);
			}
			else if (SharedInstance.isPlayingTournament) {
					PlayerPrefs.SetInt ("TisShowGameSaveDataPopup", 1);
					PlayerPrefs.SetInt("isPlayingTournamentSET", 1);
					PlayerPrefs.SetInt("GroupNormal", 1);
				}
			else if (SharedInstance.isFunMode) {
					PlayerPrefs.SetInt ("HisShowGameSaveDataPopup", 1);
					PlayerPrefs.SetInt ("isFunModeSET", 1);
					PlayerPrefs.SetInt("GroupNormal", 1);
				}
			else {
					PlayerPrefs.SetInt ("QisShowGameSaveDataPopup", 1);
					PlayerPrefs.SetInt("GroupNormal", 1);
				}
				string prefix = string.Empty;
				
			        // IPL and weekly both save through W_SaveData under their own prefix; every
			        // other mode uses SaveData with DataPrefix.
			        if (isPlayingIPL) {
					prefix = "IPL";
					PlayerPrefs.SetInt (prefix + "isShowGameSaveDataPopup", 1);
					W_SaveData ();
				} else if (isPlayingWeekly_Tournament) {
					prefix = "W";
					PlayerPrefs.SetInt (prefix + "isShowGameSaveDataPopup", 1);
					W_SaveData ();
			        }  else {
					prefix = DataPrefix;
					PlayerPrefs.SetInt (prefix + "isShowGameSaveDataPopup", 1);
					SaveData ();
				}

				// Play-mode flags are read under DataPrefix and copied under the chosen prefix,
				// e.g. weekly reads DataPrefix+"isBattingOnly" and writes "WisBattingOnlySET".
				PlayerPrefs.SetInt (prefix + "isBattingOnlySET", PlayerPrefs.GetInt (DataPrefix + "isBattingOnly"));
				PlayerPrefs.SetInt (prefix + "isBowlingOnlySET", PlayerPrefs.GetInt (DataPrefix + "isBowlingOnly"));
				PlayerPrefs.SetInt (prefix + "isBattingBowlingSET", PlayerPrefs.GetInt (DataPrefix + "isBattingBowling"));
				PlayerPrefs.SetInt (prefix + "isPlayerBattingSET", PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting"));
		        PlayerPrefs.Save ();
	
				SavePlayerDataToServer ();
		}
	
		/// <summary>
		/// Clears the saved progress of normal matches, either for every normal mode or just the
		/// current one.
		/// </summary>
		public void ResetNormalMatchPrefs ()
		{
				string  prefix = DataPrefix;
				// Guests, or play with IngameFlag false, clear all three prefixes Q, T and H and
				// the tournament team screen flag; otherwise only DataPrefix is cleared.
				if (PlayerPrefs.GetInt ("isLoginAsGuest") == 1 || !IngameFlag) {
						for (int i = 1; i <= 3; i++) {
								switch (i) {
								case 1:
										prefix = "Q";
										break;
								case 2:
										prefix = "T";
										break;
								case 3:
										prefix = "H";	
										break;
								default:
										break;
								}
								resetnormalPrefs (prefix);
								PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
						}
				} 
			else {
						resetnormalPrefs (prefix);
				}

		}   

		/// <summary>
		/// Sets every saved match value under the given prefix back to zero and removes the stored
		/// per-ball entries.
		/// </summary>
		private void resetnormalPrefs (string append)
		{
				PlayerPrefs.SetInt (append + "isShowGameSaveDataPopup", 0);
				PlayerPrefs.SetInt (append + "FistSaveData", 0);
				PlayerPrefs.SetInt (append + "isPlayerBattingSET", 0);
				PlayerPrefs.SetInt (append + "TotalOversToPlay", 0);
				PlayerPrefs.SetInt (append + "TotalOversToPlaySET", 0);
				PlayerPrefs.SetInt (append + "CurrentMatchRuns", 0);
				PlayerPrefs.SetInt (append + "CurrentMatchRunsSET", 0);
				PlayerPrefs.SetInt (append + "TargetRuns", 0);
				PlayerPrefs.SetInt (append + "TargetRunsSET", 0);
				PlayerPrefs.SetInt (append + "WicketCount", 0);
				PlayerPrefs.SetInt (append + "WicketCountSET", 0);
				PlayerPrefs.SetInt (append + "TotalWicketCountSET", 0);
				PlayerPrefs.SetInt (append + "TotalGameExtras", 0);
				PlayerPrefs.SetInt (append + "NoOfOversDone", 0);
				PlayerPrefs.SetInt (append + "goodBallCnt", 0);
				PlayerPrefs.SetInt (append + "NoOfBallsThrown", 0);
				PlayerPrefs.SetInt (append + "inningChange", 0);
				PlayerPrefs.SetInt (append + "MatchEnd", 0);
				PlayerPrefs.SetInt (append + "OverExtras", 0);
				PlayerPrefs.SetFloat (append + "RunRate", 0);
				PlayerPrefs.SetInt (append + "runsRequireToWin", 0);
				PlayerPrefs.SetInt (append + "ballsRemaining", 0);

				// Per-ball keys are the literal text "BallsTypeList.ToString()" after the prefix
				// plus an index, e.g. "QBallsTypeList.ToString()0" up to count minus one.
				string name1 = append + "BallsTypeList.ToString()";
				for (int j = 0; j < PlayerPrefs.GetInt (append + "BallsTypeList.Count"); j++) {  
						PlayerPrefs.DeleteKey (name1 + j); 
				}
		
				// The count must be zeroed only after the delete loop, which reads it each pass;
				// zeroing first would leave the ball keys behind.
				PlayerPrefs.SetInt (append + "BallsTypeList.Count", 0);
				PlayerPrefs.SetInt (append + "TotalGameExtrasSET", 0);
				PlayerPrefs.SetInt (append + "NoOfOversDoneSET", 0);
				PlayerPrefs.SetInt (append + "goodBallCntSET", 0);
				PlayerPrefs.SetInt (append + "NoOfBallsThrownSET", 0);
				PlayerPrefs.SetInt (append + "InningChange", 0);
				PlayerPrefs.SetInt (append + "OverExtrasSET", 0);
				PlayerPrefs.SetFloat (append + "RunRateSET", 0);
				PlayerPrefs.SetInt (append + "runsRequireToWin", 0);
				PlayerPrefs.SetInt (append + "isBattingOnlySET", 0);
				PlayerPrefs.SetInt (append + "isBowlingOnlySET", 0);
				PlayerPrefs.SetInt (append + "isBattingBowlingSET", 0);
		}
	
		/// <summary>
		/// Clears the saved progress of a weekly match, or of an IPL match when not in a weekly
		/// tournament.
		/// </summary>
		public void ResetWeeklyMatchPrefs ()
		{
				string append = string.Empty;

				// Only the weekly prefix has its current match runs cleared; IPL keeps them. Keys
				// such as isShowGameSaveDataPopup and MatchEnd are not reset here.
				if (isPlayingWeekly_Tournament) {
						append = "W";
						PlayerPrefs.SetInt (append + "CurrentMatchRuns", 0);
						PlayerPrefs.SetInt (append + "CurrentMatchRunsSET", 0);
				} else {
						append = "IPL";
				}
				PlayerPrefs.SetInt (append + "TargetRuns", 0);
				PlayerPrefs.SetInt (append + "TargetRunsSET", 0);
				PlayerPrefs.SetInt (append + "WicketCount", 0);
				PlayerPrefs.SetInt (append + "WicketCountSET", 0);
				PlayerPrefs.SetInt (append + "TotalWicketCountSET", 0);
				PlayerPrefs.SetInt (append + "TotalGameExtras", 0);
				PlayerPrefs.SetInt (append + "NoOfOversDone", 0);
				PlayerPrefs.SetInt (append + "goodBallCnt", 0);
				PlayerPrefs.SetInt (append + "NoOfBallsThrown", 0);
				PlayerPrefs.SetInt (append + "inningChange", 0);
				PlayerPrefs.SetInt (append + "OverExtras", 0);
				PlayerPrefs.SetFloat (append + "RunRate", 0);
				PlayerPrefs.SetInt (append + "runsRequireToWin", 0);
				PlayerPrefs.SetInt (append + "ballsRemaining", 0);

				string name1 = append + "BallsTypeList.ToString()";
				for (int j = 0; j < PlayerPrefs.GetInt (append + "BallsTypeList.Count"); j++) {    
						PlayerPrefs.DeleteKey (name1 + j); 
				}
				PlayerPrefs.SetInt (append + "BallsTypeList.Count", 0);
				PlayerPrefs.SetInt (append + "TotalGameExtrasSET", 0);
				PlayerPrefs.SetInt (append + "NoOfOversDoneSET", 0);
				PlayerPrefs.SetInt (append + "goodBallCntSET", 0);
				PlayerPrefs.SetInt (append + "NoOfBallsThrownSET", 0);
				PlayerPrefs.SetInt (append + "InningChange", 0);
				PlayerPrefs.SetInt (append + "OverExtrasSET", 0);
				PlayerPrefs.SetFloat (append + "RunRateSET", 0);
				PlayerPrefs.SetInt (append + "runsRequireToWin", 0);
				PlayerPrefs.SetInt (append + "isBattingOnlySET", 0);
				PlayerPrefs.SetInt (append + "isBowlingOnlySET", 0);
				PlayerPrefs.SetInt (append + "isBattingBowlingSET", 0);
		}  
		/// <summary>
		/// CallTime is called before the reward fetch starts.
		/// </summary>
		private void RefreshRewardManager ()
		{
				
				CallCustomCode.customCode.CallTime ();
				GetRewardDatafromServer ();
		}

		/// <summary>
		/// Slides in the greeting: each call widens the clip area by 5 up to 400 and grows its
		/// height by 0.5 until it reaches 80.
		/// </summary>
		private void WelcomeScreen ()
		{
				if (incPosy < 400) {
						incPosy += 5;
				}
				// From zero, the width reaches 400 after 80 calls and the height 80 after 160, so
				// the handler removes itself on about call 161.
				if (incrementWelcomePos < 80 || incPosy < 400) {
						incrementWelcomePos += 0.5f;
				} else {
						// Removing itself from OnWelcome ends the animation; only the height is
						// reset, so the width stays at 400.
						GUIManager.OnWelcome -= WelcomeScreen;
						incrementWelcomePos = 0;
				}
				string username = isLoginAsFacebookUser ? FaceBookLoginmanager.FacebookUsername : ConstantUserLogin.userName;
				
				if (username != null) {
						// The group clips the label, so growing its size reveals the text bit by
						// bit.
						GUI.BeginGroup (new Rect (59.21f, 0, incPosy, incrementWelcomePos));
						gui.Label (0, 0, 400, 400, "Hello  " + username, 24, Color.white, TextAnchor.UpperLeft);
						
						GUI.EndGroup ();
				}
		}

		/// <summary>
		/// The first bat stored as "true" wins: Bat0 gives 2, Bat1 gives 4, Bat2 gives 8; with none
		/// set, the multiplier and BatNo keep their values.
		/// </summary>
		public void CalculateBatPowerMultiplier ()
		{
				if (PlayerPrefs.GetString ("Bat0") == "true") {
						BatPowerMultiplier = 2;
						BatNo = 0;
				} else if (PlayerPrefs.GetString ("Bat1") == "true") {
						BatPowerMultiplier = 4;
						BatNo = 1;
				} else if (PlayerPrefs.GetString ("Bat2") == "true") {
						BatPowerMultiplier = 8;
						BatNo = 2;
				}
		}

		public void ResetBannerFlags ()
		{
				isInsufficientBal = false;
				isInsufficientBal1 = false;
				isInsufficientBal2 = false;
		}

		/// <summary>
		/// Turns on the star icons for the sub-challenge at child index in the selected league;
		/// starValue 2 turns on titleStar1 and titleStar2.
		/// </summary>
		private void SetStar (int starValue, int index)
		{
      
				// The lookup runs only while starObject is null, and only leagues 1 and 2 have a
				// path.
				if (starObject == null) {
						switch (LeagueSelectedNo) {
						case 1:
			      
								starObject = GameObject.Find ("SubChallanges1/BackGround/Objects");
								break;
						case 2:
				 
								starObject = GameObject.Find ("SubChallanges2/BackGround/Objects");
								break;
						}
				} 
				TotalStar = starValue;
				int j = index;
				// Each outer pass sets the same stars again; a starValue outside 1 to 3 turns on
				// none.
				for (int j1 = 0; j1 < 15; j1++) {
						for (int i = 1; i < 4; i++) {
								if (TotalStar == i) {
										for (int k = 1; k <= i; k++) {
												switch (LeagueSelectedNo) {
												case 1:

														subChallange1Object.transform.GetChild (j).transform.Find ("Lock").transform.Find ("titleStar" + k).gameObject.SetActive (true);
														break;
												case 2:
			
														subChallange2Object.transform.GetChild (j).transform.Find ("Lock").transform.Find ("titleStar" + k).gameObject.SetActive (true);
														break;
												}
										}
								}
						}
				}
		}
		
		/// <summary>
		/// Awards coins for a finished quick challenge: the group bonus for the selected option,
		/// then a per-ball bonus, then saves locally and to the server.
		/// </summary>
		public void Quick_Challenge_CoinsEarned ()
		{
				// Options 0 to 2 use group 1, 3 to 8 group 2 and 9 to 14 group 3; any other option
				// gets no group bonus.
				switch (SwipeScrollableObjects.currentSelectedOption) {
				case 0:
				case 1:
				case 2:
						Group_1_SubChallenges ();
						break;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
						Group_2_SubChallenges ();
						break;
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
						Group_3_SubChallenges ();
						break;
				}
				// Each ball left beyond one pays 10 coins, e.g. 7 remaining gives 60; with 0
				// remaining this takes 10 coins away.
				Total_Coins += (InGamecontroller.SharedInstance.ballsRemaining - 1) * 10;
				// The total is written to "Initial_coin" and read back, so the field and the
				// stored value match before the server save.
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				Total_Coins = PlayerPrefs.GetInt ("Initial_coin");
				SavePlayerDataToServer ();
		}
	  
		/// <summary>
		/// Adds the group 1 star bonus to the coins and sets the reward for each objective met.
		/// </summary>
		private void Group_1_SubChallenges ()
		{
		  
				// Star counts are tested in the order 1, 2, 3 across all three counters, so
				// counters 3, 1 and 0 pay 250, not 750.
				if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 1) {
						Total_Coins += 250;
				} else if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 2) {
						Total_Coins += 500;
				} else if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 3) {
						Total_Coins += 750;
				}
		  
				// Each objective met sets its own coin value to 250; these values are not added to
				// Total_Coins here.
				if (InGamecontroller.SharedInstance.primaryObj) {
						primaryCoins = 250;
				} if (InGamecontroller.SharedInstance.secondaryObj1) {
						secondary1Coins = 250;
				} if (InGamecontroller.SharedInstance.secondaryObj2) {
						secondary2Coins = 250;
				}
		}
}
