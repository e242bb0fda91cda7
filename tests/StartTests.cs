/*
 * Drives the game's start-up through the Harness and Host test doubles. Each test boots a scene
 * and sets PlayerPrefs, key input or pause state. It then advances frames or simulated seconds and
 * checks GameStates.currentState, what is drawn, prefs and Time.timeScale. Restart reloads
 * MainMenu so start-up code reads prefs written after an earlier Harness.Boot, and ToSplash steps
 * past the sound on/off prompt.
 */
using System;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The start: boot, stored login, Return key, auto-pause, time-scale watchdog.
	public class StartTests
	{
		/// <summary>
		/// Callback that drops both outcomes, for seeding calls whose result the test never
		/// inspects.
		/// </summary>
		class Ignore : App42CallBack
		{
			public void OnSuccess(object response) { }
			public void OnException(Exception e) { }
		}

		// A restart of the player with these prefs: the scene loads again and GameManager starts.
		static void Restart()
		{
			Host.LoadScene("MainMenu");
			// One frame after the load lets the freshly started objects run before any assertion.
			Host.Frame();
		}

		static void ToSplash()
		{
			// The sound on/off prompt is expected just past five seconds, and tapping "On" must
			// move straight to the splash.
			Host.Wait(5.1f);
			Assert.Equal(GAME_STATE.SOUND_ONOFF, GameStates.currentState);
			Harness.Tap("On");
			Assert.Equal(GAME_STATE.SPLASH_SCREEN, GameStates.currentState);
		}

		[Fact]
		public void BootGoesThroughLoadingSoundSplashAndTributeToTheLoginChooser()
		{
			Harness.Boot();
			Assert.True(Harness.Shows("TEX_BG_LOADING"));
			ToSplash();
			// Still on the splash 4.5 s after it began, and on the tribute by 5.1 s plus a frame,
			// which brackets the splash length.
			Host.Wait(4.5f);
			Assert.Equal(GAME_STATE.SPLASH_SCREEN, GameStates.currentState);
			Host.Wait(0.6f);
			Host.Frame();
			Assert.Equal(GAME_STATE.TRIBUTE_SCREEN, GameStates.currentState);
			Assert.True(Harness.Shows("TEX_TRIBUTE_BG"));
			// The tribute lasts a little over six seconds before the Facebook login chooser
			// appears.
			Host.Wait(6.1f);
			Host.Frame();
			Assert.Equal(GAME_STATE.MAINMENU_FBLOGIN, GameStates.currentState);
			Assert.True(Harness.Shows("TEX_FACEBOOK_BG"));
		}

		[Theory]
		[InlineData("secret", true)]
		[InlineData("wrong", false)]
		public void StoredEmailLoginSignsInAgainAtStart(string storedPassword, bool reachesMenu)
		{
			Harness.Boot();
			// The account exists on the service, so only the stored password decides the result:
			// "secret" signs in and "wrong" fails.
			new ServiceAPI("k", "s").BuildUserService().CreateUser("ravi@example.com", "secret", "ravi@example.com", new Ignore());
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			PlayerPrefs.SetString("ServerLoginID", "ravi@example.com");
			PlayerPrefs.SetString("ServerLoginpassword", storedPassword);
			Restart();
			// The stored login runs during Restart, so its outcome is already set before the
			// splash.
			Assert.Equal(reachesMenu, UserResponse.isSuccesfulLogin);
			// A failed login draws its popup over the loading background, with the message and OK
			// button drawn on top.
			if (!reachesMenu)
				Harness.DrawnInOrder("TEX_BG_LOADING", "TEX_QUIT_GAME_BG", "Authentication Fail", "BTN_OK_NORMAL");
			ToSplash();
			Host.Frame();
			if (reachesMenu)
			{
				Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
				Host.Frame();
				// The two spaces after Hello match the greeting exactly as it is drawn.
				Harness.DrawnInOrder("TEX_MENU_BG", "Hello  " + ConstantUserLogin.userName);
				return;
			}
			// The failed login shows its popup and drops the stored login; the splash moves on.
			Assert.True(Harness.Shows("Authentication Fail"));
			Assert.Equal("no", PlayerPrefs.GetString("ServerLoginCredit"));
			Host.Wait(5.1f);
			Assert.Equal(GAME_STATE.TRIBUTE_SCREEN, GameStates.currentState);
		}

		/// <summary>
		/// 100 coins start a quick match and 99 do not; both save flags at 1 route to the
		/// resume-saved-match popup instead.
		/// </summary>
		[Theory]
		[InlineData(100, 0, GAME_STATE.SELECT_TEAM)]
		[InlineData(99, 0, GAME_STATE.INSUFFICIENT_POPUP)]
		[InlineData(5000, 1, GAME_STATE.GAMEDATASAVE_POPUP)]
		public void ReturnKeyStartsAQuickMatchFromAnyState(int coins, int savedMatch, GAME_STATE expected)
		{
			Harness.Boot();
			PlayerPrefs.SetInt("Initial_coin", coins);
			PlayerPrefs.SetInt("QisShowGameSaveDataPopup", savedMatch);
			PlayerPrefs.SetInt("QFistSaveData", savedMatch);
			Restart();
			// Return is pressed while still loading, which shows the shortcut works outside the
			// menu.
			Assert.Equal(GAME_STATE.LOADING, GameStates.currentState);
			Host.Key(KeyCode.Return);
			Host.Frame();
			Assert.Equal(expected, GameStates.currentState);
			// The "Q" prefix matches the Q-prefixed pref keys set above.
			Assert.Equal("Q", Harness.GM.DataPrefix);
		}

		[Theory]
		[InlineData(INGAME_STATES.READY_TO_PLAY, GAME_STATE.PAUSE_MENU)]
		[InlineData(INGAME_STATES.TOSS_SCREEN, GAME_STATE.INGAME)]
		public void BackgroundDuringAMatchOpensThePauseMenu(INGAME_STATES matchState, GAME_STATE expected)
		{
			Harness.Boot("InGame");
			Harness.Go(GAME_STATE.INGAME);
			// Only a match at READY_TO_PLAY gets the pause menu on resume; during the toss play
			// returns to INGAME.
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(matchState);
			Host.Pause(true);
			Host.Frame();
			// Sound pauses while in the background whatever the match state.
			Assert.True(MySound.SharedInstance.isPaused);
			Host.Pause(false);
			Host.Frame();
			Assert.Equal(expected, GameStates.currentState);
			if (expected == GAME_STATE.PAUSE_MENU)
			{
				Assert.True(Harness.Shows("PAUSED"));
				// The pause menu stops the clock by setting the time scale to zero.
				Assert.Equal(0f, Time.timeScale);
			}
		}

		[Fact]
		public void MemoryWarningReleasesImagesAndVendorIdIsCleaned()
		{
			Harness.Boot();
			ApplicationManager app = UnityEngine.Object.FindObjectOfType<ApplicationManager>();
			Texture2D before = Images.GetImage(IMAGE_TYPE.TEX_MENU_BG);
			app.applicationDidReceiveMemoryWarning();
			// After a memory warning, the next lookup returns a different texture object than the
			// one cached before.
			Assert.NotSame(before, Images.GetImage(IMAGE_TYPE.TEX_MENU_BG));
			app.setVendorId(" AB-12-CD ");
			// Surrounding spaces and the dashes are dropped from the vendor id.
			Assert.Equal("AB12CD", ApplicationManager.VendorId);
		}

		[Fact]
		public void WatchdogRestartsAClockStoppedWhenTheMatchLoads()
		{
			Harness.Boot("InGame");
			Harness.Go(GAME_STATE.PAUSE_MENU);
			Assert.Equal(0f, Time.timeScale);
			// Leaving the paused match: the menu's GameManager expects normal speed.
			Host.LoadScene("MainMenu");
			Host.Frame();
			// Loading MainMenu leaves the zero time scale set by the pause menu.
			Assert.Equal(0f, Time.timeScale);
			Host.LoadScene("InGame");
			Host.Frame();
			// Loading InGame again brings the time scale back to 1 and the state back to INGAME.
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		}
	}
}
