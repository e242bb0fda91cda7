/*
 * Draws the startup, login and main-menu screens through the project's gui wrapper, and moves
 * between them by calling GameStates.SetCurrent_State_TO. The screen methods share GameManager
 * fields (isTryToConnectServer, isPop, DataPrefix, Total_Coins) and PlayerPrefs keys such as
 * ServerLoginCredit, isLoginAsGuest and isLoginAsFacebookUser. Startup runs as a chain: Loading
 * goes to SOUND_ONOFF, SoundOnOff to SPLASH_SCREEN, Logo_Screen to TRIBUTE_SCREEN, and
 * Tribute_Screen to MAINMENU_FBLOGIN, where the player picks FB, guest or server login. Once
 * UserResponse.isSuccesfulLogin turns true, the login or splash screen registers WelcomeScreen,
 * requests level, reward and server data, and stores ServerLoginCredit as "yes". MainMenu and
 * Hit_N_Score_Sub_Menu choose a play mode by setting DataPrefix, which prefixes the per-mode
 * PlayerPrefs keys, and then either offer the saved-game popup or start that mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public partial class GameManager : MonoBehaviour {	
	
	/// <summary>
	/// Tries a login with saved server credentials. When ServerLoginCredit is "yes", it copies the
	/// saved ID and password into ConstantUserLogin, reusing the ID as Uniqueid, and calls
	/// UserAuthentication, leaving the loader shown and isTryToConnectServer set. Otherwise it
	/// clears the credentials, hides the loader and opens CUSTOMLOGIN. The FB and guest flags are
	/// cleared first, so a later success is recorded as a custom login.
	/// </summary>
	private void AutoCustomLogin()
	{
		// Cleared so that the success checks in MainMenuFBLogin and Logo_Screen react only to the
		// result of this attempt.
		UserResponse.isSuccesfulLogin=false;
		isLoginAsFacebookUser = false;
		PlayerPrefs.SetInt("isLoginAsFacebookUser", 0);
		PlayerPrefs.SetInt("isLoginAsGuest", 0);
		// While this is true, MainMenuFBLogin draws its buttons inactive, so a second login cannot
		// be started over this one.
		isTryToConnectServer = true;
		if(IGameLoading._loadingmanager != null)
		{
			IGameLoading._loadingmanager.SetLoader(true);
		}
		isLoginAsFacebookUser = false;
		if(PlayerPrefs.GetString("ServerLoginCredit") == "yes")
		{
			ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
			ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
			ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
			UserAuthentication();
		}
		else if(PlayerPrefs.GetString("ServerLoginCredit") != "yes")
		{
			ConstantUserLogin.emailId = string.Empty;
			ConstantUserLogin.Uniqueid = string.Empty;
			ConstantUserLogin.password = string.Empty;
			IGameLoading._loadingmanager.SetLoader(false);
			isTryToConnectServer = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.CUSTOMLOGIN);
			isPop = false;
		}
	}	

	/// <summary>
	/// Draws the login screen and handles its FB, guest and server buttons. The block at the end,
	/// not any button, completes a server login by watching UserResponse.isSuccesfulLogin, so it
	/// also finishes a login that AutoCustomLogin started.
	/// </summary>
	private void MainMenuFBLogin()
	{
		 
		showSplash = false;
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		// Every control drawn after this line is inactive while a connection is pending or a popup
		// is open.
		GUI.enabled = (!isTryToConnectServer && !isPop) ? true: false;
		// FB login: marks the session as FB, clears the previous FB ID and any saved server
		// credit, shows the loader and starts WaitForLogin as a 35 second fallback.
		if(gui.Button(299f, 228, 364, 51, IMAGE_TYPE.BTN_FBLOGIN_NORMAL, IMAGE_TYPE.BTN_FBLOGIN_ACTIVE))
		{
			SharedInstance.isLoginAsFacebookUser = true;
			PhotoPicker._photopicker.CheckForFB();
			PlayerPrefs.SetString("PrevLoginFbID", string.Empty);
			PlayerPrefs.SetString("firstTimeUser","yes");		
			PlayerPrefs.SetString("ServerLoginCredit", "no");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
			PlayerPrefs.SetInt("isLoginAsGuest", 0);
			isLoginAsFacebookUser = true;
			PlayerPrefs.SetInt("isLoginAsFacebookUser", 1);
			isTryToConnectServer = true;
            
			StartCoroutine(WaitForLogin());	
			if (IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(true);
			}
			if(IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(true);
			}
			PushWeekly_TournamentMessage();
			
		}
		// Guest play. The pref resets run inside try, so a failure there is only printed. The
		// finally block always applies the guest session: power-ups and runs are zeroed, coins are
		// set to 2000, and the state then leaves the login screen.
		if(gui.Button(299, 368, 364, 51, IMAGE_TYPE.BTN_GUEST_NORMAL, IMAGE_TYPE.BTN_GUEST_ACTIVE))
		{
			try {
				ResetNormalMatchPrefs();
				ResetWeeklyMatchPrefs();
				
				PushWeekly_TournamentMessage();
				
			
			}
			catch{
				print("Exception Occur");
			}
			finally{
				PlayerPrefs.SetInt("isLoginAsGuest", 1);
				PlayerPrefs.SetInt("isLoginAsFacebookUser", 0);
				 
				isAllowWeeklyTornament = false;
				PlayerPrefs.SetString("firstTimeUser","yes");
				PlayerPrefs.SetString("CheckFirstTimeForUser", "no");	
				PlayerPrefs.SetString("NewFacebookUser", "yes");
				
				// logout from game server
				if(PlayerPrefs.GetString("ServerLoginCredit") == "yes")
				{
					PlayerPrefs.SetString("ServerLoginCredit", "no");
					PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
				}
				
				
				// These are the DataPrefix + "isShowGameSaveDataPopup" keys for the "W" and "IPL"
				// prefixes, so a guest is not offered a saved weekly or IPL game.
				PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);		
				PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
				
				IngameFlag = false;
				Total_PowerUp = 0;
				// The coin total is mirrored into "Initial_coin", which is the key SaveInGameData
				// writes Total_Coins to.
				Total_Coins = 2000;
				Total_Runs =0;
				Total_level = 1;
				Weekly_Total_PowerUp = 0;

				PlayerPrefs.SetInt("Initial_coin",2000);
				PlayerPrefs.SetInt("Total_PowerUp",0);
				PlayerPrefs.SetInt("Total_Runs", 0);
				PlayerPrefs.SetInt("WTotal_PowerUp", 0);
				
				isLoginAsFacebookUser = false;
				
				isPop = false;
				 // A value of 0 sends the player to GRAND_OFFER_ADS_POPUP before the menu. GetInt
				 // also returns 0 for a key that was never set. Any other value goes straight to
				 // MAIN_MENU.
				 if(PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.GRAND_OFFER_ADS_POPUP);
				}
				else 
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				}
			}
		}
		
		// Server login button: clears the saved credit and the FB and guest flags, and shows the
		// loader, then picks a branch from the saved ServerLogin prefs. The branches without
		// credentials clear ConstantUserLogin, hide the loader and open CUSTOMLOGIN for manual
		// entry.
		if(gui.Button(299, 298, 362, 50, IMAGE_TYPE.BTN_SERVER_LOGIN_NORMAL, IMAGE_TYPE.BTN_SERVER_LOGIN_ACTIVE))
		{
			UserResponse.isSuccesfulLogin=false;
			PlayerPrefs.SetString("ServerLoginCredit", "no");
			isLoginAsFacebookUser = false;
			PlayerPrefs.SetInt("isLoginAsFacebookUser", 0);
			PlayerPrefs.SetInt("isLoginAsGuest", 0);
			isTryToConnectServer = true;
			if(IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(true);
			}
			isLoginAsFacebookUser = false;
			if(PlayerPrefs.GetString("ServerLoginCredit") == "yes" && PlayerPrefs.GetString("ServerLoginID") != string.Empty 
			&& PlayerPrefs.GetString("ServerLoginpassword") != string.Empty && PlayerPrefs.GetString("ServerLoginID") != null 
			&& PlayerPrefs.GetString("ServerLoginpassword") != null)
			{
				ConstantUserLogin.emailId = PlayerPrefs.GetString("ServerLoginID");
				ConstantUserLogin.password = PlayerPrefs.GetString("ServerLoginpassword");
				ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
				UserAuthentication();
			}
			else if(PlayerPrefs.GetString("ServerLoginCredit") != "yes")
			{
				ConstantUserLogin.emailId = string.Empty;
				ConstantUserLogin.Uniqueid = string.Empty;
				ConstantUserLogin.password = string.Empty;
				IGameLoading._loadingmanager.SetLoader(false);
				isTryToConnectServer = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.CUSTOMLOGIN);
				isPop = false;
			}
			else
			{
				ConstantUserLogin.emailId = string.Empty;
				ConstantUserLogin.Uniqueid = string.Empty;
				ConstantUserLogin.password = string.Empty;
				IGameLoading._loadingmanager.SetLoader(false);
				isTryToConnectServer = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.CUSTOMLOGIN);
				isPop = false;
			}
		}
		// Completes any pending login. It clears the connecting flag, subscribes WelcomeScreen to
		// GUIManager.OnWelcome, and stores the login kind in "isSucessfulLogin" as "fb" or
		// "custom"; that write is skipped for guests.
		if(UserResponse.isSuccesfulLogin)
		{
			isTryToConnectServer = false;
			GUIManager.OnWelcome +=new GUIManager.Welcome(WelcomeScreen);
			
			if(PlayerPrefs.GetInt("isLoginAsGuest") != 1)
			{
				string loggedInTo = isLoginAsFacebookUser? "fb" : "custom";
				PlayerPrefs.SetString("isSucessfulLogin", loggedInTo);
			}			
			if(IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader(false);
			
            SetGameLevel();
            GetRewardCoinsInfo();
			// Storing the credit as "yes" lets AutoCustomLogin take its saved-credentials path and
			// stops Logo_Screen from scheduling the tribute screen on a later run.
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			isTryToConnectServer = false;
			PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");
			
			// Server data is fetched before SavePlayerDataToServer pushes the local data, and both
			// happen before the state leaves this screen.
			GetDataFromServer();
			SavePlayerDataToServer();
			
			if(PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GRAND_OFFER_ADS_POPUP);
			}
			else 
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			}	
		}
	}
	   /// <summary>
	   /// Coroutine that waits 10 seconds, then puts the session into the same FB-login state the
	   /// FB button sets: prefs, flags and loader. Unlike the button, it calls neither CheckForFB
	   /// nor WaitForLogin.
	   /// </summary>
	   private IEnumerator ReloginWithFb()
	   {
			yield return new WaitForSeconds(10f);
			
			SharedInstance.isLoginAsFacebookUser = true;
			PlayerPrefs.SetString("PrevLoginFbID", string.Empty);
			PlayerPrefs.SetString("firstTimeUser","yes");		
			PlayerPrefs.SetString("ServerLoginCredit", "no");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
			PlayerPrefs.SetInt("isLoginAsGuest", 0);
			isLoginAsFacebookUser = true;
			PlayerPrefs.SetInt("isLoginAsFacebookUser", 1);
			isTryToConnectServer = true;
			if(IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(true);
			}
	   }
	   
	/// <summary>
	/// Runs the login-success steps of MainMenuFBLogin for callers outside the login screen. It
	/// goes to MAIN_MENU and stores the credit as "yes", but does not fetch or push server data and
	/// does not read the grand offer pref.
	/// </summary>
	public void SetToMainmenu()
	{
		isTryToConnectServer = false;
		GUIManager.OnWelcome +=new GUIManager.Welcome(WelcomeScreen);
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		if(PlayerPrefs.GetInt("isLoginAsGuest") != 1)
		{
			string loggedInTo = isLoginAsFacebookUser? "fb" : "custom";
			PlayerPrefs.SetString("isSucessfulLogin", loggedInTo);
		}
		
		
		if(IGameLoading._loadingmanager != null)
			IGameLoading._loadingmanager.SetLoader(false);
		
        SetGameLevel();
        GetRewardCoinsInfo();
		PlayerPrefs.SetString("ServerLoginCredit", "yes");
		isTryToConnectServer = false;
		PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");
	}
	
	 /// <summary>
	 /// Fallback for the FB button: 35 seconds later it hides the loader and clears
	 /// isTryToConnectServer whether or not the login finished, so the login buttons become active
	 /// again.
	 /// </summary>
	 private IEnumerator WaitForLogin()
     {
            yield return new WaitForSeconds(35f);
       		if(IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(false);
			}
			isTryToConnectServer = false;
     }
 	
 	/// <summary>
 	/// Shows the tribute background, clears the connecting flag, and asks setGameStateAfter to move
 	/// to MAINMENU_FBLOGIN with a delay argument of 6.
 	/// </summary>
 	private void Tribute_Screen()
	{
		showSplash = false;
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_TRIBUTE_BG);
		
		isTryToConnectServer = false;
		setGameStateAfter(GAME_STATE.MAINMENU_FBLOGIN,6);
	}
	
	/// <summary>
	/// Splash handler. On a completed login it closes any ISSUEWITHLOGINWITHSERVER popup, registers
	/// WelcomeScreen, requests level, reward and server data, and goes to MAIN_MENU. With no saved
	/// credit it schedules TRIBUTE_SCREEN with a delay of 5.0. With a saved credit but no result
	/// yet, it does nothing on this call.
	/// </summary>
	private void Logo_Screen()
	{
		GameObject splashSound = null;
		// isactivated limits spawning of the splash sound prefab to the first call.
		if(!isactivated)
		{
			splashSound = (GameObject)Instantiate(Resources.Load("Prefabs/SplashSound"));
			isactivated = true;
		}
		
		Destroy(splashSound, 5.0f);
		if(UserResponse.isSuccesfulLogin)
		{
			if(currentPopUp == POP_TYPE.ISSUEWITHLOGINWITHSERVER)
			{
				currentPopUp = POP_TYPE.NONE;
				if(IGameLoading._loadingmanager!= null)
				{
					IGameLoading._loadingmanager.SetLoader(false);
				}
				isPop = false;
			}
			
			GUIManager.OnWelcome +=new GUIManager.Welcome(WelcomeScreen);
			if(IGameLoading._loadingmanager != null)
			IGameLoading._loadingmanager.SetLoader(false);
			
            SetGameLevel();
            GetRewardCoinsInfo();
			GetDataFromServer();
			
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			isTryToConnectServer = false;
			PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");
		}
		else if(PlayerPrefs.GetString("ServerLoginCredit") != "yes")
		{
			setGameStateAfter(GAME_STATE.TRIBUTE_SCREEN, 5.0f);
		}
	}
	
	/// <summary>
	/// Shows the loading background until 5 seconds have passed since StartTime, then resets
	/// StartTime to now and moves to SOUND_ONOFF. For example, StartTime 2.0 and Time.time 7.1
	/// gives 5.1, so it switches.
	/// </summary>
	private void Loading()
	{
		gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_BG_LOADING);
		if((Time.time - StartTime)>= 5.0f)
		{
			StartTime = Time.time;
			GameStates.SetCurrent_State_TO(GAME_STATE.SOUND_ONOFF);
		}
	}
	
	/// <summary>
	/// Goes to MAIN_MENU. If CheckFirstTimeForUser is not yet "yes", it also fetches server and
	/// reward data and sets the flag, so later calls only change the state.
	/// </summary>
	public void ChangeGoTomainMenu()
	{
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		if(PlayerPrefs.GetString("CheckFirstTimeForUser") != "yes")
		{
			GameManager.SharedInstance.GetDataFromServer();
			GameManager.SharedInstance.GetCurrentPlayerRewarddata();
			PlayerPrefs.SetString("CheckFirstTimeForUser", "yes");
		}
		
	}
	
	/// <summary>
	/// Both buttons lead to SPLASH_SCREEN; the "On" label button does nothing more than the play
	/// button.
	/// </summary>
	private void SoundOnOff()
	{
		if(gui.Button(450f, 70f, 50f, 30f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE,true))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
		}
		if(gui.Button(570f, 70f,50f,30f,"On"))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
		}
	}
	
	/// <summary>
	/// Copies the in-memory totals into PlayerPrefs, then saves the match. Weekly and IPL games set
	/// their prefixed saved-game popup flag and use W_SaveData; every other mode uses SaveData. IPL
	/// also stores the server run total as "UserPreviousIPlRuns", which PostIPlFiveThousandList
	/// adds to the current match runs, and posts the IPL day. SavePlayerDataToServer runs for every
	/// mode.
	/// </summary>
	public void SaveInGameData()
	{
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");
		
		PlayerPrefs.SetInt("Initial_coin",Total_Coins);
		PlayerPrefs.SetInt("Total_PowerUp",Total_PowerUp);
		PlayerPrefs.SetInt("Total_Runs", Total_Runs);
		PlayerPrefs.SetInt("WTotal_PowerUp", Weekly_Total_PowerUp);
		PlayerPrefs.SetInt("IPLTotal_PowerUp", IPL_Total_PowerUp);
		
		if(isPlayingWeekly_Tournament || isPlayingIPL)
		{
			PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",1);
			W_SaveData();
		}
		else{
			SaveData();
		}
		
		
		if(isPlayingIPL)
		{
			PlayerPrefs.SetInt("UserPreviousIPlRuns",UserIplTotalRunsScored.ServerGetRuns);
			
			PostIPLDataToServer();
		}
		
		SavePlayerDataToServer();
		
	}
	
	/// <summary>
	/// Leaves the current scene. It stops the menu music, swallowing any exception so the load
	/// still happens, sets isLoading, and saves DataPrefix to prefs. It then runs OnApplicationQuit
	/// and OnApplicationKill before Application.LoadLevel replaces the scene.
	/// </summary>
	private void LoadLevel (string LevelName)
	{
		try
		{
			if(Camera.main != null)
			{
				MySound.StopSound( SOUND_CLIP.MAIN_MENU, Camera.main.transform);
			}
		}
		catch(Exception)
		{
		}
		
		isLoading = true;
		
		PlayerPrefs.SetString("DataPrefix", DataPrefix);
		OnApplicationQuit();
		OnApplicationKill();
		Application.LoadLevel(LevelName);
	}
	
	/// <summary>
	/// Loads the level after one second, without LoadLevel's music, prefix and quit steps.
	/// </summary>
	private IEnumerator WaitForLoadingScreen(string LevelName)
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(LevelName);
	}
	
	/// <summary>
	/// Sets up a fun-mode match under the current DataPrefix: batting only, team 0 against team 1,
	/// ground 2 and over index 0. TotalOversToPlay is therefore overs[0] and OverLimit is
	/// OversLimit[0]. The state is set to INGAME before LoadLevel("FunGame") switches scenes.
	/// </summary>
	private void setFunModeParameters()
	{
		isFunMode = true;
		isBackview = true;
		showstartfunmodeinfo = true;
		playerTeamIndex = 0;
		opponentTeamIndex = 1;
		isBattingOnly = true;
		 
		OverIndex = 0;
		 
		
		PlayerPrefs.SetInt(DataPrefix+"playerTeamIndex", playerTeamIndex);
		PlayerPrefs.SetInt(DataPrefix+"opponentTeamIndex", opponentTeamIndex);
		GroundIndex = 2;
		PlayerTeam = GetTeamInfo(playerTeamIndex);
		OpponentTeam = GetTeamInfo(opponentTeamIndex);
		
		PlayerPrefs.SetInt(DataPrefix+"isBattingOnly", 1);
		PlayerPrefs.SetInt(DataPrefix+"isBowlingOnly", 0);
		PlayerPrefs.SetInt(DataPrefix+"isBattingBowling",0);
		PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",1);
		PlayerPrefs.SetInt(DataPrefix+"GroundIndex",GroundIndex);
		PlayerPrefs.SetInt(DataPrefix+"TotalOversToPlay",overs[OverIndex]);
		OverLimit = OversLimit[OverIndex];
		PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		
		LoadLevel("FunGame");
	}
	
	/// <summary>
	/// Main menu screen. In prediction mode it returns before drawing anything. Each active button
	/// acts only when no store exit popup is open and currentPopUp is NONE.
	/// </summary>
	private void MainMenu()
	{
		if (isPredictionMode)
		{
			return;
		}
		showSplash = false;
		 
		ispreviousState_T20LeaderBoard = false;
		SetGameLevel();
		// The ground object is looked up by name only while the cached reference is null.
		if(GroundObject == null)
		{
			GroundObject = GameObject.Find("BRIT OVAL");
			if(GroundObject != null)
				GroundObject.SetActive(true);
		}
		
		if(IGameLoading._loadingmanager != null)
		{
			IGameLoading._loadingmanager.SetLoader(false);
		}
		
		if(Camera.main != null)
		{
			MySound.playSound( SOUND_CLIP.MAIN_MENU, Camera.main.transform, true);
		}
		
		isLoading = false;
		
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_MENU_BG);
		if(gui.Button(868, 548, 84, 85, IMAGE_TYPE.BTN_ABOUT_US_NORMAL, IMAGE_TYPE.BTN_ABOUT_US_ACTIVE))
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
						
		}
		GUI.enabled = true;
		gui.DrawTexture(450, -10, 164, 280, IMAGE_TYPE.BELROVAN_LOGO);
		gui.DrawTexture(400, 100, 683, 480, IMAGE_TYPE.PLAYER_MENU);
		// With GUI.enabled false, the Help button is drawn inactive and its click branch cannot
		// run. The Fun N Earn and weekly buttons further down are drawn the same way.
		GUI.enabled = false;
		if(gui.Button(23, 550, 84, 85, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE))
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
				helpCount = 0;
			}
			
		}
		GUI.enabled = true;
		 
        if(gui.Button( 870f, 5f, 84, 85, IMAGE_TYPE.BTN_SETTINGS_NORMAL, IMAGE_TYPE.BTN_SETTINGS_ACTIVE))
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{	 
				GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
			}
			
		}
		if(gui.Button(123, 550, 84, 85, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE) )
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
		if(gui.Button(223, 550, 84, 85, IMAGE_TYPE.BTN_ACHIEVMENT_NORMAL, IMAGE_TYPE.BTN_ACHIEVMENT_ACTIVE) )
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
		}
		// Quick match under DataPrefix "Q". An unfinished saved game (popup and first-save flags
		// both 1) opens GAMEDATASAVE_POPUP and sets QuickMatchSelected, which LoadSelectedPlayMode
		// checks. Otherwise all mode flags and bets are reset, and SELECT_TEAM needs at least 100
		// coins; for example, 99 coins opens INSUFFICIENT_POPUP.
		if(gui.Button(80f, 164f, 309, 70, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE) )
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
			DataPrefix = "Q";
			
			if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
			{
				PlayerPrefs.SetInt("QuickMatchSelected",1);
				GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
				
				isPlayingQuickChallenges = false;
			}
			else
			{
				isInsufficientBal2 = false;
				IngameFlag = false;
				isVunglePlayedForFreeCoins = false;
				isFunMode = false;
				
				isPlayingWeekly_Tournament = false;
				isgatchGame = false;
				isPlayingQuickChallenges = false;
				PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament?1:0);
				isPlayingIPL = false;
				ResetBets();
				
				if(Total_Coins >=100)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
				}
				else{
					isInsufficientBal1 = false;
					isInsufficientBal2 = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
				}
			}
			
			}	
			
		}
		GUI.enabled = false;
		if(gui.Button(140f, 326, 305, 69, IMAGE_TYPE.BTN_FUN_N_EARN_NORMAL, IMAGE_TYPE.BTN_FUN_N_EARN_ACTIVE) )
		{
			isVunglePlayedForFreeCoins = false;
			isAddsFree_Clicked = false;
			DataPrefix = "H";
			
			isPlayingQuickChallenges = false;
			
			if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
			}
			else
			{
				
				isPlayingWeekly_Tournament = false;
				PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament?1:0);
				isPlayingTournament = false;
				isInsufficientBal2 = false;
				isPlayingIPL = false;
				isPlayingQuickChallenges = false;
				IngameFlag = false;
				isgatchGame = false;
				setFunModeParameters();
			}
			
		}
		GUI.enabled = true;
		// Quick challenges: sets the mode flag and opens SELECT_TEAM_TOUR with the first scroll
		// option selected.
		if(gui.Button(110, 243, 306, 72, IMAGE_TYPE.BTN_QUICKCHALLENGE_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_ACTIVE) )
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
			isgatchGame = false;
			isPlayingQuickChallenges = true;
			
			 
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
			SwipeScrollableObjects.currentSelectedOption = 0;
			}
		}
		GUI.enabled = false;
		if(gui.Button(170f, 405f, 306, 70, IMAGE_TYPE.BTN_WEEKLY_TOUR_NORMAL, IMAGE_TYPE.BTN_WEEKLY_TOUR_ACTIVE))
		{
			if (!GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
				// Entering prediction mode makes MainMenu return early on later calls; the scene
				// at build index 3 is then loaded.
				isPredictionMode = true;
				SceneManager.LoadScene(3);
			}
		}
		GUI.enabled = true;
		// Weekly banner, drawn in a group whose top is customHeight minus PlateOffset. The text is
		// the weekly pop message when weekly play is allowed and the status message otherwise.
		if(isInsufficientBal2)
		{
			
			gui.BeginGroup(138f, Constants.customHeight-PlateOffset, 530, 124f, "");
			
			gui.DrawTexture(0, 0, 512, 64, IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
			
			
			if(isAllowWeeklyTornament)
			{
				gui.Label(15f, -46, 500, 160f, DataFetcher.FetchDataResponse.WeeklyPopMessage,22, Color.white, TextAnchor.MiddleCenter);
			}
			else
			{ 
	    		gui.Label(15f, -46, 500, 160f, DataFetcher.FetchDataResponse.WeeklyStatusMessage,22, Color.white, TextAnchor.MiddleCenter);
			}
			
			
			gui.EndGroup();
			
			moveBannerForWeekly();
		}
		
		// Uses the same banner layout for the IPL daily limit, with fixed text.
		if(isNotAllowToPlay_IPL)
		{
			
			gui.BeginGroup(261.5f, Constants.customHeight-PlateOffset, 530, 124f, "");
			
			gui.DrawTexture(0, 0, 512, 64, IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
			
			
			gui.Label(15f, -46, 500, 160f, "You already finished with today's IPL Match",22, Color.white, TextAnchor.MiddleCenter);
			
			gui.EndGroup();
			
			moveBannerIPL();
		}
	}
	
	/// <summary>
	/// Fun N Earn sub menu. Hit N Score follows MainMenu's fun-mode path, but a player whose coins
	/// pref reads 0 goes to GRAND_OFFER_POPUP instead of starting. Spin To Win and Back only change
	/// the state.
	/// </summary>
	public void Hit_N_Score_Sub_Menu()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(94, 98, 776, 410, IMAGE_TYPE.TEX_FUNNEARN_BG);
		if(gui.Button(525, 213, 237, 206, IMAGE_TYPE.BTN_HITNSCORE_NORMAL, IMAGE_TYPE.BTN_HITNSCORE_ACTIVE))
		{
			isVunglePlayedForFreeCoins = false;
			isAddsFree_Clicked = false;
			DataPrefix = "H";
			
			isPlayingQuickChallenges = false;
			
			if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
			}
			else
			{
				
				isPlayingWeekly_Tournament = false;
				PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament?1:0);
				isPlayingTournament = false;
				isInsufficientBal2 = false;
				isPlayingIPL = false;
				isPlayingQuickChallenges = false;
				IngameFlag = false;
				isgatchGame = false;
				if(PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.GRAND_OFFER_POPUP);
				}
				else 
				{
					setFunModeParameters();
				}
			}
			
		}
		
		if(gui.Button(200, 214, 217, 206, IMAGE_TYPE.BTN_SPINTOWIN_NORMAL, IMAGE_TYPE.BTN_SPINTOWIN_ACTIVE))
		{
			isVunglePlayedForFreeCoins = false;
			isAddsFree_Clicked = false;
			isPlayingQuickChallenges = false;
			
			GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
		}
		
		
		
		if(gui.Button(48, 542, 162, 83, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}
}
