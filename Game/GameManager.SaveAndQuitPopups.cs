/*
 * These GameManager methods draw the confirmation popups shown when a saved match exists, restore
 * saved match state from PlayerPrefs, and push player totals to the server. The popup methods use
 * immediate-mode GUI and are called every frame, so a button that returns true runs its branch
 * once on that frame. DataPrefix chooses which saved-match keys are read: "H", "T", or anything
 * else for quick match. Weekly and IPL matches use their own fixed key prefixes. Each Yes/No
 * branch either restores the saved match through GetData, W_GetData or IPL_GetData, or adds the
 * unsaved match runs to the stored totals, saves to the server, clears the match prefs and loads a
 * mode.
 */
using UnityEngine;
using LitJson;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System;
using AssemblyCSharp;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Restores a saved IPL match from keys prefixed "IPL". It sets the mode flags so only IPL is
	/// active, rebuilds both teams, overwrites each player's stats from the saved records, then
	/// switches to the in-game state and scene.
	/// </summary>
	public void IPL_GetData ()
	{
		Debug.Log ("IPL _GetData>>>");
		ResetBannerFlags ();
		string tournamnetStr = "IPL";
		IPL_Total_PowerUp = PlayerPrefs.GetInt ("IPLTotal_PowerUp");
        // Persists that an IPL match is in progress, so the saved-game prompt can be offered on a
        // later launch.
        PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 1);
        isPlayingIPL =true;
        isPlayingWeekly_Tournament = false;
        PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
        isFunMode = false;
        isPlayingTournament = false;
        IPL_TotalRuns = PlayerPrefs.GetInt ("IPL_TotalRuns");

		playerTeamIndex = PlayerPrefs.GetInt (tournamnetStr + "playerTeamIndexSET");
		opponentTeamIndex = PlayerPrefs.GetInt (tournamnetStr + "opponentTeamIndexSET");
		// GetTeamInfo supplies the team lists. The loops below then overwrite stats by index, so
		// each index up to Count must have a saved record.
		PlayerTeam = GetTeamInfo (playerTeamIndex);
		OpponentTeam = GetTeamInfo (opponentTeamIndex);
		BatsManIndex = PlayerPrefs.GetInt (tournamnetStr + "BatsmanIndexSET");
		RunnerIndex = PlayerPrefs.GetInt (tournamnetStr + "RunnerIndexSET");
		BowlerIndex = PlayerPrefs.GetInt (tournamnetStr + "BowlerIndexSET");
		for (int i = 0; i < PlayerTeam.Count; i++) {
			// Each record is a '-' separated string read at fixed positions: 2 runs, 5 fours, 6
			// sixes, 7 balls, 8 out, 9 available, 10 name, 11 out status, 15 bowler type, 17
			// wickets, 18 maidens, 20 bowler runs, 21 good balls, 22 overs, 24 over count, 25
			// bowler available. A missing key returns an empty string, which splits into one
			// element, so sp[10] throws IndexOutOfRangeException.
			string playerinfo = PlayerPrefs.GetString (tournamnetStr + "player" + i);
			string[] sp = playerinfo.Split (new char[] { '-' });
			PlayerTeam [i].Name = sp [10];
			PlayerTeam [i].BatsmanRuns = int.Parse (sp [2]);
			PlayerTeam [i].Fours = int.Parse (sp [5]);
			PlayerTeam [i].Sixes = int.Parse (sp [6]);
			PlayerTeam [i].BallsPlayed = int.Parse (sp [7]);
			PlayerTeam [i].isOut = bool.Parse (sp [8]);
			PlayerTeam [i].isAvailable = bool.Parse (sp [9]);
			PlayerTeam [i].outStatus = sp [11];
			BOWLER_TYPE bowlerType = BOWLER_TYPE.NONE;
			// An unrecognised bowler-type string leaves the default NONE.
			switch (sp [15]) {
			case "FAST_BOWLER":
				bowlerType = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bowlerType = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bowlerType = BOWLER_TYPE.NONE;
				break;
			}
			PlayerTeam [i].BowlerBowlingType = bowlerType;
			PlayerTeam [i].Wickets = int.Parse (sp [17]);
			PlayerTeam [i].Maidens = int.Parse (sp [18]);
			PlayerTeam [i].BowlerRuns = int.Parse (sp [20]);
			PlayerTeam [i].goodBallsThrown = int.Parse (sp [21]);
			PlayerTeam [i].Overs = int.Parse (sp [22]);
			PlayerTeam [i].OverCount = int.Parse (sp [24]);
			PlayerTeam [i].isBowlerAvailable = bool.Parse (sp [25]);

		}
		// Opponent records use the same field layout as player records; only the order of the
		// assignments differs.
		for (int i = 0; i < OpponentTeam.Count; i++) {
			string playerinfo = PlayerPrefs.GetString (tournamnetStr + "opponent" + i);
			string[] sp = playerinfo.Split (new char[] { '-' });
			OpponentTeam [i].BatsmanRuns = int.Parse (sp [2]);
			OpponentTeam [i].Fours = int.Parse (sp [5]);
			OpponentTeam [i].Sixes = int.Parse (sp [6]);
			OpponentTeam [i].BallsPlayed = int.Parse (sp [7]);
			OpponentTeam [i].isOut = bool.Parse (sp [8]);
			OpponentTeam [i].isAvailable = bool.Parse (sp [9]);
			OpponentTeam [i].Name = sp [10];
			OpponentTeam [i].outStatus = sp [11];
			BOWLER_TYPE bowlerType = BOWLER_TYPE.NONE;
			switch (sp [15]) {
			case "FAST_BOWLER":
				bowlerType = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bowlerType = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bowlerType = BOWLER_TYPE.NONE;
				break;
			}
			OpponentTeam [i].BowlerBowlingType = bowlerType;
			OpponentTeam [i].Wickets = int.Parse (sp [17]);
			OpponentTeam [i].Maidens = int.Parse (sp [18]);
			OpponentTeam [i].BowlerRuns = int.Parse (sp [20]);
			OpponentTeam [i].goodBallsThrown = int.Parse (sp [21]);
			OpponentTeam [i].Overs = int.Parse (sp [22]);
			OpponentTeam [i].OverCount = int.Parse (sp [24]);
			OpponentTeam [i].isBowlerAvailable = bool.Parse (sp [25]);
		}
		// The state is set before LoadLevel, so the InGame scene starts with GAME_STATE.INGAME
		// already current.
		IngameFlag = true;
		GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
		LoadLevel ("InGame");
	}

	/// <summary>
	/// Asks whether to continue the last saved non-weekly, non-IPL match. Yes restores it through
	/// GetData and clears the prompt flag. No discards it through ResetMatchData. Both branches
	/// hide the loading overlays.
	/// </summary>
	public void GameDataSave_Popup ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		IngameFlag = true;

		// "H" shows as Hit and Score, "T" as Tournament, and any other prefix as Quick Match.
		if (DataPrefix.Equals ("H")) {
			lastPlayedString = "HIT AND SCORE";
		} else if (DataPrefix.Equals ("T")) {
			lastPlayedString = "Tournament";
		} else {
			lastPlayedString = "Quick Match";
		}

		gui.Label (285, 140, 390, 280, "Do You Want to Continue with \n\n\n previous " + lastPlayedString + " played?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {

			GetData ();
			// Clearing this prefixed flag stops the prompt from showing again for the same saved
			// match.
			PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 0);
			// The loading manager is null-checked before each call because the static instance may
			// not exist yet.
			if (IGameLoading._loadingmanager != null) {
				IGameLoading._loadingmanager.SetLoaderForIPL (false);
			}
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader (false);
		}
		if (gui.Button (420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			ResetMatchData ();
			if (IGameLoading._loadingmanager != null) {
				IGameLoading._loadingmanager.SetLoaderForIPL (false);
			}
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader (false);
		}
	}

	/// <summary>
	/// Discards the saved match. It reloads coins from Initial_coin and adds the match's runs once.
	/// It then updates level and server data, clears the normal-match prefs and the per-mode flags,
	/// and reloads the selected play mode.
	/// </summary>
	public void ResetMatchData ()
	{
		gui.isBackKeyPressed = false;
		gui.backKeycount = 0;
		Total_Coins = PlayerPrefs.GetInt ("Initial_coin");

		// CoinsAdded guards against adding the same match's runs to Total_Runs twice.
		if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 0) {
			GetTotal_Runs_InGame ();
		}

		// These calls run after GetTotal_Runs_InGame, so SavePlayerDataToServer reads the updated
		// Total_Runs from PlayerPrefs.
		SetGameLevel ();
		SavePlayerDataToServer ();
		GetRewardCoinsInfo ();
		ResetNormalMatchPrefs ();
		PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 0);

		// Only a tournament save clears the tournament flags and resets the selected tournament
		// team to index 0.
		if (DataPrefix.Equals ("T")) {
			PlayerPrefs.SetInt ("isPlayingTournamentSET", 0);
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
			TournamentplayerTeamIndex = 0;
		}

		// Fun-mode counters are zeroed before LoadSelectedPlayMode, while isFunModeSET is still 1.
		// The flag itself is cleared only after the mode has loaded.
		if (DataPrefix.Equals ("H") && PlayerPrefs.GetInt ("isFunModeSET") == 1) {
			PlayerPrefs.SetInt ("FunModeCurrentMatchRunsSET", 0);
			PlayerPrefs.SetInt ("no_FunBallsPlayedSET", 0);
		}
		LoadSelectedPlayMode ();

		if (DataPrefix.Equals ("H")) {
			PlayerPrefs.SetInt ("isFunModeSET", 0);
		}

		// Both menu selections are cleared so the next visit starts with nothing preselected.
		PlayerPrefs.SetInt ("QuickMatchSelected", 0);
		PlayerPrefs.SetInt ("TournamentSelected", 0);
	}

	/// <summary>
	/// Warns that starting a new match loses the saved one. Yes follows the same steps as
	/// ResetMatchData, except the fun-mode and tournament flags are cleared whatever DataPrefix is.
	/// No keeps the saved match and restores it through GetData.
	/// </summary>
	public void Sure_Quit_Popup ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (282, 155, 400, 245, "You will lose all your previous data ?\n\n Do You Want To Start a \n New Match ?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			Total_Coins = PlayerPrefs.GetInt ("Initial_coin");

			// The same CoinsAdded guard as in ResetMatchData, so runs are added only once per
			// match.
			if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 0) {
				GetTotal_Runs_InGame ();
			}

			SetGameLevel ();
			SavePlayerDataToServer ();
			GetRewardCoinsInfo ();
			ResetNormalMatchPrefs ();
			if (PlayerPrefs.GetInt ("isFunModeSET") == 1) {
				PlayerPrefs.SetInt ("FunModeCurrentMatchRunsSET", 0);
				PlayerPrefs.SetInt ("no_FunBallsPlayedSET", 0);
			}

			PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 0);
			PlayerPrefs.SetInt ("isPlayingTournamentSET", 0);
			PlayerPrefs.SetInt ("isFunModeSET", 0);
			LoadSelectedPlayMode ();
			PlayerPrefs.SetInt ("QuickMatchSelected", 0);
			PlayerPrefs.SetInt ("TournamentSelected", 0);
		}
		if (gui.Button (420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {


			GetData ();
			PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 0);

		}
	}

	/// <summary>
	/// Asks whether to continue a saved weekly game. Yes restores it; No moves to the weekly "start
	/// new match" warning instead of discarding the save directly.
	/// </summary>
	public void W_GameDataSave_Popup ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (285, 140, 390, 280, "Do You Want To Continue \n with previous WEEKLY Game?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			// DataPrefix is emptied so that later code building keys from DataPrefix reads the
			// unprefixed names.
			DataPrefix = string.Empty;
			W_GetData ();
			PlayerPrefs.SetInt ("WisShowGameSaveDataPopup", 0);

		}
		if (gui.Button (420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO (GAME_STATE.WEEKLY_SURE_QUIT_POPUP);

		}
	}

	/// <summary>
	/// Asks whether to continue a saved IPL game. The loaders are hidden on every frame this popup
	/// draws, before anything else is drawn.
	/// </summary>
	public void IPL_GameDataSave_Popup ()
	{
		gui.isBackKeyPressed = false;
		if (IGameLoading._loadingmanager != null) {
			IGameLoading._loadingmanager.SetLoaderForIPL (false);
		}
		if (IGameLoading._loadingmanager != null)
			IGameLoading._loadingmanager.SetLoader (false);

		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (285, 140, 390, 280, "Do You Want To Continue \n with previous IPL  Game?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			IPL_GetData ();
			// Clears the IPL prompt flag only after the saved IPL match has been restored.
			PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 0);

		}
		if (gui.Button (420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			// No returns to the main menu without clearing IPLisShowGameSaveDataPopup.
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);

		}
	}

	/// <summary>
	/// Confirms abandoning a saved weekly game. Yes adds the match runs to the weekly total if they
	/// were not already added, saves player and reward data, clears the weekly prefs and reloads
	/// the weekly tournament. No resumes the saved game.
	/// </summary>
	public void Weekly_Sure_Quit_Popup ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (285, 100, 390, 280, "You will lose all your previous data", 24, Color.white, TextAnchor.MiddleCenter);
		gui.Label (285, 160, 390, 280, "Do You Want To Start a \n\n New Match ?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (329, 359, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon ();
			// Example: a weekly total of 500 and WCurrentMatchRunsSET of 40 store 540, and the
			// current runs reset to 0. The guard key still uses DataPrefix.
			if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 0) {

				CurrentMatchRuns = PlayerPrefs.GetInt ("WCurrentMatchRunsSET");
				Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt ("Weekly_Tournament_TotalRuns") + CurrentMatchRuns;
				PlayerPrefs.SetInt ("Weekly_Tournament_TotalRuns", Weekly_Tournament_TotalRuns);
				PlayerPrefs.SetInt ("WCurrentMatchRunsSET", 0);

			}

			// Server saves run before ResetWeeklyMatchPrefs, so they use the values still held
			// before the reset.
			SavePlayerDataToServer ();
			SaveRewardDataToServer ();
			ResetWeeklyMatchPrefs ();

			PlayerPrefs.SetInt ("WisShowGameSaveDataPopup", 0);
			PlayerPrefs.SetInt ("WisPlayingWeekly_TournamentSET", 0);
			LoadWeeklyTournament ();
		}
		if (gui.Button (486, 359, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			W_GetData ();
			PlayerPrefs.SetInt ("WisShowGameSaveDataPopup", 0);
		}
	}

	/// <summary>
	/// Confirms abandoning a saved IPL game. Yes adds the current IPL match runs to IPL_TotalRuns,
	/// marks the current T20 as played, posts IPL data, clears the prefs and flags, and reloads the
	/// IPL tournament. No restores the saved IPL match.
	/// </summary>
	public void IPL_Sure_Quit_Popup ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (285, 100, 390, 280, "You will lose all your previous data", 24, Color.white, TextAnchor.MiddleCenter);
		gui.Label (285, 160, 390, 280, "Do You Want To Start a \n\n New Match ?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (329, 359, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon ();

			// Example: IPL_TotalRuns 1200 and IPLCurrentMatchRunsSET 75 store 1275. No CoinsAdded
			// check is made on this path.
			CurrentMatchRuns = PlayerPrefs.GetInt ("IPLCurrentMatchRunsSET");
			IPL_TotalRuns = PlayerPrefs.GetInt ("IPL_TotalRuns") + CurrentMatchRuns;
			PlayerPrefs.SetInt ("IPL_TotalRuns", IPL_TotalRuns);
			PlayerPrefs.SetString ("isPlayedCurrentT20", "yes");

			PostIPLDataToServer ();
			ResetWeeklyMatchPrefs ();
            // Sets ResetIpl so other code can see that the IPL run was reset.
            ResetIpl = true;
            PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 0);
            PlayerPrefs.SetInt ("IPLisPlaying_IPLSET", 0);
            LoadIPL_Tournament ();
		}
		if (gui.Button (486, 359, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			IPL_GetData ();
			PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 0);
		}
	}

	/// <summary>
	/// Confirms logout. Yes adds the current IPL runs to the total, ends IPL play, and clears the
	/// login flags and credentials in memory and in PlayerPrefs. It then moves to the Facebook
	/// login menu state, resets the weekly prefs and refreshes reward coin info. No returns to the
	/// main menu.
	/// </summary>
	void LogOutPopUp ()
	{
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_QUIT_GAME_BG);

		gui.Label (285, 100, 390, 280, "You will not allow to play IPL match for today ?", 24, Color.white, TextAnchor.MiddleCenter);
		gui.Label (285, 160, 390, 280, "Do You Want To LogOut ?", 24, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (329, 359, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL)) {
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon ();

			CurrentMatchRuns = PlayerPrefs.GetInt ("IPLCurrentMatchRunsSET");
			IPL_TotalRuns = PlayerPrefs.GetInt ("IPL_TotalRuns") + CurrentMatchRuns;
			PlayerPrefs.SetInt ("IPL_TotalRuns", IPL_TotalRuns);
		
			isPlayingIPL = false;

			PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 0);
			PlayerPrefs.SetInt ("IPLisPlaying_IPLSET", 0);

			PlayerPrefs.SetInt ("isLoginAsFacebookUser", 0);
			PlayerPrefs.SetString ("NewFacebookUser", "yes");
			PlayerPrefs.SetString ("isSucessfulLogin", "no");
			UserResponse.isSuccesfulLogin = false;
			PlayerPrefs.SetString ("ServerLoginCredit", "no");
			PlayerPrefs.SetString ("CheckFirstTimeForUser", "no");
			ConstantUserLogin.Uniqueid = string.Empty;
			ConstantUserLogin.emailId = string.Empty;
			ConstantUserLogin.password = string.Empty;
			// The stored login ID and password are overwritten with the values emptied just above.
			PlayerPrefs.SetString ("ServerLoginID", ConstantUserLogin.emailId);
			PlayerPrefs.SetString ("ServerLoginpassword", ConstantUserLogin.password);
			PlayerPrefs.SetString ("PrevLoginFbID", "0");
			GameStates.SetCurrent_State_TO (GAME_STATE.MAINMENU_FBLOGIN);
			issavedata = false;
			PlayerPrefs.SetString ("firstTimeUser", "yes");
			IngameFlag = false;
			ResetWeeklyMatchPrefs ();

			if (PlayerPrefs.GetString ("ServerLoginCredit") == "yes") {
				PlayerPrefs.SetString ("ServerLoginCredit", "no");
				PlayerPrefs.SetString ("CheckFirstTimeForUser", "no");

			} else {
				PlayerPrefs.SetString ("CheckFirstTimeForUser", "no");
			}
			isTryToConnectServer = false;

			GetRewardCoinsInfo ();

		}
		if (gui.Button (486, 359, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
			PlayerPrefs.SetInt ("IPLisShowGameSaveDataPopup", 0);
		}
	}

	#region lastplay saveload methods

	public void OnDisable ()
	{
	}
	#endregion

	/// <summary>
	/// Adds the current match runs to Total_Runs according to the saved mode, then always persists
	/// Total_Runs. Example: prefix "T", batting only, TCurrentMatchRunsSET 45 and Total_Runs 300
	/// give 345.
	/// </summary>
	public void GetTotal_Runs_InGame ()
	{
		// Fun mode applies only with prefix "H". Its runs come from the shared
		// FunModeCurrentMatchRunsSET key instead of a prefixed one.
		if (DataPrefix.Equals ("H") && PlayerPrefs.GetInt ("isFunModeSET") == 1) {
			Total_Runs += PlayerPrefs.GetInt ("FunModeCurrentMatchRunsSET");
		} else {
			isBowlingOnly = PlayerPrefs.GetInt (DataPrefix + "isBowlingOnlySET") == 0 ? false : true;
			isBattingOnly = PlayerPrefs.GetInt (DataPrefix + "isBattingOnlySET") == 0 ? false : true;
			isBattingBowling = PlayerPrefs.GetInt (DataPrefix + "isBattingBowlingSET") == 0 ? false : true;

			// Batting-only is checked first. Bowling-only adds nothing. Batting-and-bowling adds
			// runs only if the player was batting.
			if (isBattingOnly) {
				Total_Runs += PlayerPrefs.GetInt (DataPrefix + "CurrentMatchRunsSET");
			} else if (isBowlingOnly) {
				//empty do nothing
			} else if (isBattingBowling) {
				isPlayerBatting = PlayerPrefs.GetInt (DataPrefix + "isPlayerBattingSET") == 0 ? false : true;
				// Copies the saved batting flag to the same key without the SET suffix.
				PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", isPlayerBatting ? 1 : 0);
                if (isPlayerBatting) {
					Total_Runs += PlayerPrefs.GetInt (DataPrefix + "CurrentMatchRunsSET");
				} else {
					//empty do nothing
				}
			}
		}
		PlayerPrefs.SetInt ("Total_Runs", Total_Runs);

	}

	/// <summary>
	/// Resets the bet and over selections to their first entries and stores entry 0 of the
	/// tournament or quick-match bet table under the prefixed BetValue key.
	/// </summary>
	public void ResetBets ()
	{
		BetIndex = 0;
		OverIndex = 0;
		if (isPlayingTournament) {
			PlayerPrefs.SetInt (DataPrefix + "BetValue", bet_Tournament [BetIndex]);
		} else {
			PlayerPrefs.SetInt (DataPrefix + "BetValue", bet_QuickMatch [BetIndex]);
		}
	}

	/// <summary>
	/// Applies a Facebook user's stored score string; it returns immediately for anyone else. "0"
	/// means a new user, who gets 2000 coins and 0 runs. Otherwise the string packs runs followed
	/// by six digits of coins.
	/// </summary>
	public void GetFBData (string score1)

	{
		if (!SharedInstance.isLoginAsFacebookUser) {
			return;
		}

		int parsed = 0;
		Total_Coins = 2000;
		Total_Runs = 0;
		string runsText = "0";
		string coinsText = "1000";
		// The new-user path also sets NewFacebookUser to "no" and marks the login as successful.
		if (score1 == "0") {
			Total_Coins = 2000;
			PlayerPrefs.SetInt ("Initial_coin", Total_Coins);

			Total_Runs = 0;
			PlayerPrefs.SetInt ("Total_Runs", Total_Runs);
			SharedInstance.SetGameLevel ();


			PlayerPrefs.SetString ("NewFacebookUser", "no");

			UserResponse.isSuccesfulLogin = true;
		} else {
			PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
			PlayerPrefs.SetInt ("Total_Runs", Total_Runs);
			try {
				// The length picks the runs width: 10 gives 4 digits, 9 gives 3 and 8 gives 2,
				// with the last six digits always being coins. Example: "0125003000" gives runs
				// "0125" = 125 and coins "003000" = 3000. Any other length uses the whole string
				// as runs and leaves coins at "1000".
				if (score1.Length == 10) {
					runsText = score1.Substring (0, 4);
				} else if (score1.Length == 9) {
					runsText = score1.Substring (0, 3);
				} else if (score1.Length == 8) {
					runsText = score1.Substring (0, 2);
				} else {
					runsText = score1 + "";
				}
				if (score1.Length == 10) {
					coinsText = score1.Substring (4, 6);
				} else if (score1.Length == 9) {
					coinsText = score1.Substring (3, 6);
				} else if (score1.Length == 8) {
					coinsText = score1.Substring (2, 6);
				}

			} catch (Exception ee) {
				// If slicing throws, whatever text was set so far is parsed, with 0 as the
				// fallback for both values.
				Total_Coins = int.TryParse (coinsText, out parsed) ? parsed : 0;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);

				Total_Runs = int.TryParse (runsText, out parsed) ? parsed : 0;
				PlayerPrefs.SetInt ("Total_Runs", Total_Runs);

				SharedInstance.SetGameLevel ();
			}
			try {
				// A coins parse failure falls back to 2000 and a runs parse failure to 0. Both
				// values are persisted before SetGameLevel runs.
				Total_Coins = int.TryParse (coinsText, out parsed) ? parsed : 2000;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);

				Total_Runs = int.TryParse (runsText, out parsed) ? parsed : 0;
				PlayerPrefs.SetInt ("Total_Runs", Total_Runs);

				SharedInstance.SetGameLevel ();
				UserResponse.isSuccesfulLogin = true;
			}
			catch (Exception ee) {
				// If anything in the block above throws, the totals reset to 2000 coins and 0 runs
				// and the game goes to the main menu.
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				Total_Coins = 2000;
				Total_Runs = 0;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				PlayerPrefs.SetString ("NewFacebookUser", "no");
				SharedInstance.SetGameLevel ();
				UserResponse.isSuccesfulLogin = true;
				SharedInstance.SetToMainmenu ();

			}
		}
	}

	/// <summary>
	/// Uploads the player's totals. It skips guests, and it skips users who are neither Facebook
	/// users nor logged in with server credentials. It builds a PlayerDatabase from the PlayerPrefs
	/// totals, converts it to JSON with LitJson through the image-free wrapper, and saves it
	/// through SaveData.
	/// </summary>
	public void SavePlayerDataToServer ()
	{

		if (PlayerPrefs.GetInt ("isLoginAsGuest") == 1) {
			return;
		}

		if (!isLoginAsFacebookUser && PlayerPrefs.GetString ("ServerLoginCredit") != "yes") {
			return;
		}

		// During the weekly tournament, reward data is saved first.
		if (SharedInstance.isPlayingWeekly_Tournament) {
			SaveRewardDataToServer ();
		}

		PlayerDatabase pdb = new PlayerDatabase ();
		// SetGameLevel runs before Total_level is read below.
		SetGameLevel ();


        // For server-credential logins, the static login fields are reloaded from PlayerPrefs. The
        // unique ID reuses the stored login ID.
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
         {
             ConstantUserLogin.emailId   = PlayerPrefs.GetString("ServerLoginID");
             ConstantUserLogin.password  = PlayerPrefs.GetString("ServerLoginpassword");
             ConstantUserLogin.Uniqueid = PlayerPrefs.GetString("ServerLoginID");
             

            
         }

		pdb.runs = PlayerPrefs.GetInt ("Total_Runs").ToString();
		pdb.coins = PlayerPrefs.GetInt ("Initial_coin").ToString();
		js = pdb.coins;
		// The in-memory power-up counts are written to PlayerPrefs first and then read back as
		// strings, so the stored and uploaded values match.
		PlayerPrefs.SetInt ("Total_PowerUp", SharedInstance.Total_PowerUp);
		PlayerPrefs.SetInt ("WTotal_PowerUp", SharedInstance.Weekly_Total_PowerUp);
		pdb.powerUps = PlayerPrefs.GetInt ("Total_PowerUp").ToString();
		pdb.levels = Total_level.ToString();
		pdb.weeklyPowerUps = PlayerPrefs.GetInt ("WTotal_PowerUp").ToString();
		// sortRuns holds the same run total as runs, but as an int.
		pdb.sortRuns = PlayerPrefs.GetInt ("Total_Runs");
		PlayerDatabaseWithoutImage opdb = new PlayerDatabaseWithoutImage (pdb);

		string data = JsonMapper.ToJson (opdb);
		jSonOutput = data;
        // The save request is sent only when the new record's Usename is not empty.
        if (pdb.Usename != string.Empty)
        {
            SaveData s1 = new SaveData(sp, data, dbName, collectionName);
            s1.Tosavedata();
        }
		
	}

}
