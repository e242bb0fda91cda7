using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Saved matches and the in-match screens: save on scene change and quit, resume or
	// discard, the pause menu, the scoreboard and batsman selection.
	public class SavesTests
	{
		// A quick match as the user starts it: main menu, Quick Match, Continue on the team screen.
		static void StartQuickMatch(string prefsFile = null)
		{
			Harness.Boot();
			if (prefsFile != null)
				Host.PrefsFile = prefsFile;
			Harness.GM.Total_Coins = 500;
			Harness.Go(GAME_STATE.MAIN_MENU);
			Harness.Tap("BTN_QUICK_MATCH_NORMAL");
			Host.Frame();
			Harness.Tap("BTN_CONTINUE_NORMAL");
			Host.Frame();
			Assert.Equal("InGame", Host.ActiveScene);
		}

		// What the match engine (not in the files) would have counted by now.
		static void PlaySomeBalls()
		{
			InGamecontroller match = InGamecontroller.SharedInstance;
			match.CurrentMatchRuns = 37;
			match.WicketCount = 2;
			match.BallsTypeList.Add((BALL_TYPE)3);
			Harness.GM.PlayerTeam[0].BatsmanRuns = 25;
		}

		// Past the batsmen walking in, where `pause` opens the pause menu.
		static void PauseMidMatch()
		{
			Harness.Go(GAME_STATE.START_BATSMAN_SELECT);
			Harness.Tap("BTN_CONTINUE_NORMAL");
			Host.Frame();
			Host.Pause(true);
			Host.Frame();
			Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		}

		static void LeaveToMainMenu()
		{
			Harness.Tap("BTN_PAUSE_MAIN_MENU_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_TO_MAIN_MENU, GameStates.currentState);
			Host.Frame();
			Harness.Tap("BTN_YES_NORMAL");
			Host.Frame();
			Assert.Equal("MainMenu", Host.ActiveScene);
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]   // quit mid-match: the scene's objects are destroyed, the controller keeps its counters
		public void MatchIsSavedOnSceneChangeAndQuitWithTheInningsCounters(bool quitMidMatch)
		{
			string file = Path.GetTempFileName();
			File.Delete(file);
			StartQuickMatch(file);
			// Starting the match saved it, its mode flags on disk, and armed the resume popup of its prefix.
			Assert.Contains("\"GroupNormal\": 1", File.ReadAllText(file));
			Assert.Equal(1, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
			Assert.Equal(1, PlayerPrefs.GetInt("QFistSaveData"));
			Assert.StartsWith("RH_BATSMAN-0-0-", PlayerPrefs.GetString("Qplayer0"));

			PlaySomeBalls();
			if (!quitMidMatch)
			{
				PauseMidMatch();
				LeaveToMainMenu();
				Assert.Equal(1f, Time.timeScale);
				Assert.StartsWith("RH_BATSMAN-0-25-", PlayerPrefs.GetString("Qplayer0"));
			}
			Host.Quit();
			Assert.Equal(2, PlayerPrefs.GetInt("QWicketCount"));
			Assert.Equal(1, PlayerPrefs.GetInt("QBallsTypeList.Count"));
			Assert.Equal(3, PlayerPrefs.GetInt("QBallsTypeList.ToString()0"));
			string saved = File.ReadAllText(file);
			File.Delete(file);
			Assert.Contains("\"QCurrentMatchRunsSET\": 37", saved);
			Assert.Contains("\"QisShowGameSaveDataPopup\": 1", saved);
		}

		// After a restart (the prefs file read again), Quick Match offers the saved match; the
		// resume popups continue it with its scores, or discard it, adding its runs to the total.
		[Theory]
		[InlineData(GAME_STATE.GAMEDATASAVE_POPUP, "BTN_YES_NORMAL", true)]
		[InlineData(GAME_STATE.GAMEDATASAVE_POPUP, "BTN_NO_NORMAL", false)]
		[InlineData(GAME_STATE.SURE_QUIT_POPUP, "BTN_NO_NORMAL", true)]
		[InlineData(GAME_STATE.SURE_QUIT_POPUP, "BTN_YES_NORMAL", false)]
		public void SavedMatchIsResumedOrDiscardedAfterARestart(GAME_STATE popup, string button, bool resumes)
		{
			string file = Path.GetTempFileName();
			File.Delete(file);
			StartQuickMatch(file);
			PlaySomeBalls();
			PauseMidMatch();
			LeaveToMainMenu();
			Host.Quit();

			Harness.Boot();
			Host.PrefsFile = file;
			Host.LoadScene("MainMenu");
			Harness.Go(GAME_STATE.MAIN_MENU);
			Harness.Tap("BTN_QUICK_MATCH_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.GAMEDATASAVE_POPUP, GameStates.currentState);
			Assert.True(Harness.Shows("Do You Want to Continue with \n\n\n previous Quick Match played?"));
			if (popup != GameStates.currentState)
				Harness.Go(popup);
			GameManager menu = Harness.GM;
			Harness.Tap(button);
			Host.Frame();
			File.Delete(file);

			Assert.Equal(0, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
			if (resumes)
			{
				Assert.Equal("InGame", Host.ActiveScene);
				Assert.Same(menu, Harness.GM);
				Assert.Equal(25, Harness.GM.PlayerTeam[0].BatsmanRuns);
			}
			else
			{
				Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
				Assert.Equal(37, PlayerPrefs.GetInt("Total_Runs"));
				Assert.Equal(0, PlayerPrefs.GetInt("QFistSaveData"));
				Assert.Equal(0, PlayerPrefs.GetInt("QCurrentMatchRunsSET"));
			}
		}

		// Each mode saves under its own prefix and its popup names it.
		[Theory]
		[InlineData("Q", "Quick Match")]
		[InlineData("T", "Tournament")]
		[InlineData("H", "HIT AND SCORE")]
		public void LeavingAMatchSavesUnderThePrefixOfItsMode(string prefix, string label)
		{
			Harness.Boot("InGame");
			Harness.GM.DataPrefix = prefix;
			Harness.GM.isPlayingTournament = prefix == "T";
			Harness.GM.isFunMode = prefix == "H";
			Harness.Go(GAME_STATE.PAUSE_MENU);
			LeaveToMainMenu();
			Assert.Equal(1, PlayerPrefs.GetInt(prefix + "isShowGameSaveDataPopup"));
			Assert.Equal(1, PlayerPrefs.GetInt(prefix + "FistSaveData"));
			Assert.Equal(prefix == "T" ? 1 : 0, PlayerPrefs.GetInt("isPlayingTournamentSET"));
			Assert.Equal(prefix == "H" ? 1 : 0, PlayerPrefs.GetInt("isFunModeSET"));
			Assert.Equal(prefix, Harness.GM.DataPrefix);
			Harness.Go(GAME_STATE.GAMEDATASAVE_POPUP);
			Assert.True(Harness.Shows("Do You Want to Continue with \n\n\n previous " + label + " played?"));
		}

		// The pause menu, reached with `pause` during a match, and where each button leads.
		[Theory]
		[InlineData("BTN_NORMAL_HITPLAY_CLOSE_SYMBOL", GAME_STATE.INGAME)]
		[InlineData("BTN_PAUSE_STORE_NORMAL", GAME_STATE.STORE)]
		[InlineData("BTN_PAUSE_LEADERBOARD_NORMAL", GAME_STATE.LEADERBOARD)]
		[InlineData("BTN_PAUSE_ACHIEVEMENTS_NORMAL", GAME_STATE.ACHIEVEMENTS)]
		[InlineData("BTN_PAUSE_SCOREBOARD_NORMAL", GAME_STATE.SCORE_BOARD)]
		[InlineData("BTN_PAUSE_MAIN_MENU_NORMAL", GAME_STATE.PAUSE_TO_MAIN_MENU)]
		public void PauseMenuButtonsDuringAMatch(string button, GAME_STATE expected)
		{
			StartQuickMatch();
			PlaySomeBalls();
			PauseMidMatch();
			Assert.True(Harness.Shows("PAUSED"));
			Assert.Equal(0f, Time.timeScale);
			Harness.Tap(button);
			Assert.Equal(expected, GameStates.currentState);
			if (expected == GAME_STATE.INGAME)
			{
				Assert.Equal(1f, Time.timeScale);
				return;
			}
			Host.Frame();
			if (expected == GAME_STATE.STORE)
			{
				// Too few coins in the match's store: the popup's No goes back to the pause menu.
				Harness.GM.Total_Coins = 0;
				Harness.Tap("SPRING_BAT - 500");
				Host.Frame();
			}
			if (expected == GAME_STATE.SCORE_BOARD)
			{
				Assert.True(Harness.Shows(Harness.GM.PlayerTeam[10].Name));
				Assert.True(Harness.Shows(Harness.GM.OpponentTeam[0].Name));
				Assert.True(Harness.Shows("25 (0)"));
			}
			// Back, or No on the prompts, returns to the pause menu of the match.
			Harness.Tap(Harness.Shows("BTN_BACK_NORMAL") ? "BTN_BACK_NORMAL" : "BTN_NO_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
			Assert.Equal("InGame", Host.ActiveScene);
		}

		// At the start the openers are the first two; after a wicket the next available batsman
		// comes in beside the runner. The user confirms with Continue, the computer moves on by
		// itself; the batting side is the user's or the computer's as the mode's prefs say.
		[Theory]
		[InlineData(GAME_STATE.START_BATSMAN_SELECT, true, 0, INGAME_STATES.BATSMAN_ENTERING_GROUND)]
		[InlineData(GAME_STATE.START_BATSMAN_SELECT, false, 0, INGAME_STATES.TOSS_SCREEN)]
		[InlineData(GAME_STATE.BATSMAN_SELECT, true, 2, INGAME_STATES.SHOW_PITCH)]
		[InlineData(GAME_STATE.BATSMAN_SELECT, false, 2, INGAME_STATES.TOSS_SCREEN)]
		public void BatsmanSelectionAtTheStartAndAfterAWicket(GAME_STATE screen, bool userBats, int striker, INGAME_STATES next)
		{
			StartQuickMatch();
			GameManager gm = Harness.GM;
			PlayerPrefs.SetInt("QisPlayerBatting", userBats ? 1 : 0);
			var batting = userBats ? gm.PlayerTeam : gm.OpponentTeam;
			if (screen == GAME_STATE.BATSMAN_SELECT)
			{
				gm.RunnerIndex = 1;
				for (int i = 0; i < batting.Count; i++)
					batting[i].isAvailable = i == 2;
				batting[0].isOut = true;
			}
			Harness.Go(screen);
			Assert.True(Harness.Shows("TEX_CHOOSE_BATSMAN"));
			Assert.True(Harness.Shows(batting[striker].Name));
			if (userBats)
				Harness.Tap("BTN_CONTINUE_NORMAL");
			else
				Host.Wait(4.5f);
			Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
			Assert.Same(batting[striker], BatsmanScript.SharedInstance.BatsmanObject);
			Assert.Same(batting[1], BatsmanScript.SharedInstance.RunnerObject);
			Assert.Equal(next, InGamecontroller.SharedInstance.currentState);
		}
	}
}
