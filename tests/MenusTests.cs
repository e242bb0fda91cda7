/*
 * Walks the menu screens with taps, clicks and swipes on the running scene, checking the
 * GameStates state, the drawn text, and the GameManager and PlayerPrefs values each screen
 * changes. MainMenu boots and opens the main menu with a set coin count, and RectOf looks up a
 * drawn label by its text.
 */
using UnityEngine;
using Xunit;
using static Tests.Harness;

namespace Tests
{
	/// <summary>
	/// The menu screens: main menu, About, Settings, Store, Achievements, the coin popups and Help.
	/// </summary>
	public class MenusTests
	{
		// A player on the main menu with the given coins.
		static void MainMenu(int coins = 2000)
		{
			Boot();
			GM.Total_Coins = coins;
			Go(GAME_STATE.MAIN_MENU);
		}

		static Rect RectOf(string text)
		{
			// A failed lookup names the current state, so the message tells which screen was up.
			Assert.True(Shows(text), text + " is not on the screen of " + GameStates.currentState);
			return Find(text).Rect;
		}

		[Theory]
		[InlineData("BTN_ABOUT_US_NORMAL", GAME_STATE.ABOUT_US)]
		[InlineData("BTN_SETTINGS_NORMAL", GAME_STATE.SETTINGS)]
		[InlineData("BTN_STORE_NORMAL", GAME_STATE.STORE)]
		[InlineData("BTN_ACHIEVMENT_NORMAL", GAME_STATE.ACHIEVEMENTS)]
		[InlineData("BTN_QUICK_MATCH_NORMAL", GAME_STATE.SELECT_TEAM)]
		[InlineData("BTN_QUICKCHALLENGE_NORMAL", GAME_STATE.SELECT_TEAM_TOUR)]
		public void MainMenuButtonLeadsWhereItsCodeSays(string button, GAME_STATE state)
		{
			MainMenu();
			// These three buttons are drawn disabled whichever button the case goes on to tap.
			foreach (string disabled in new[] { "BTN_HELP_NORMAL", "BTN_FUN_N_EARN_NORMAL", "BTN_WEEKLY_TOUR_NORMAL" })
				Assert.False(Find(disabled).Enabled);
			Tap(button);
			Assert.Equal(state, GameStates.currentState);
		}

		[Fact]
		public void MainMenuButtonsWaitWhileAPopupIsUp()
		{
			MainMenu();
			// With store_popup_exit set, the Store tap is ignored and the menu state stays.
			GUIManager.SharedInstance.store_popup_exit = true;
			Tap("BTN_STORE_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void MainMenuShowsTheWeeklyAndIplBanners()
		{
			MainMenu();
			Assert.False(Shows("TEX_QUICKMATCH_POPUP"));
			// The weekly message comes from the fetched data; the two flags bring up the other
			// banners, drawn on the next frame.
			DataFetcher.FetchDataResponse.WeeklyStatusMessage = "Weekly tournament closed";
			GM.isInsufficientBal2 = true;
			GM.isNotAllowToPlay_IPL = true;
			Host.Frame();
			Assert.True(Shows("Weekly tournament closed"));
			Assert.True(Shows("You already finished with today's IPL Match"));
		}

		[Fact]
		public void AboutScrollsTheCreditsAndGoesBack()
		{
			MainMenu();
			Tap("BTN_ABOUT_US_NORMAL");
			// The credits scroll up 30 units a second: a line seen at 8 seconds sits 30 lower in y
			// one second later.
			Host.Wait(8);
			float y = RectOf("Jamie Lee").y;
			Host.Wait(1);
			Assert.Equal(y - 30, RectOf("Jamie Lee").y, 1);
			// The loop starts again once the last lines have passed.
			float lowest = GM.Yposition;
			// Frames run, at most 1200, until Yposition rises; the lowest value before the jump is
			// -850, and the loop restarts at 350.
			for (int i = 0; i < 1200 && GM.Yposition <= lowest; i++)
			{
				lowest = GM.Yposition;
				Host.Frame();
			}
			Assert.Equal(-850, lowest);
			Assert.Equal(350, GM.Yposition);
			// Going back leaves the credits at their start, 350.
			Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Assert.Equal(350, GM.Yposition);
		}

		[Fact]
		public void SettingsSaveStoresTheChoices()
		{
			MainMenu();
			Tap("BTN_SETTINGS_NORMAL");
			Host.Frame();
			foreach (var (x, y) in new[] { (416, 217), (829, 217), (153, 341) })   // back view, joystick, sound off
			{
				Host.Click(x, y);
				Host.Frame();
			}
			Tap("BTN_SETTINGS_SAVE_NORMAL");
			Assert.Equal(GAME_STATE.SETTINGS, GameStates.currentState);
			// Save stays on Settings for half a second before the main menu returns.
			Host.Wait(0.5f);
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			// The back view is saved as camera count 2 and the joystick as control count 2, and
			// the camera shows the pitch.
			Assert.Equal(2, PlayerPrefs.GetInt("cameraCount"));
			Assert.Equal(2, PlayerPrefs.GetInt("controlCount"));
			Assert.True(GM.isJoyStickMode);
			Assert.False(MySound.isSoundOn);
			Assert.Equal(CAMERA_TYPES.SHOW_PITCH, CameraManager.SharedInstance.currentCameraType);
		}

		[Theory]
		[InlineData(0)]   // nothing saved yet
		[InlineData(2)]   // the back view saved
		public void SettingsCancelRestoresTheSavedChoices(int savedCamera)
		{
			MainMenu();
			// Case 0 leaves cameraCount unsaved; case 2 saves the back view before Settings opens.
			if (savedCamera > 0)
				PlayerPrefs.SetInt("cameraCount", savedCamera);
			Tap("BTN_SETTINGS_NORMAL");
			Host.Frame();
			Host.Click(416, 217);
			Host.Frame();
			Host.Click(153, 341);
			Host.Frame();
			// Cancel drops the clicked back view and sound off. The camera returns to what was
			// saved: 1 with the back view on when 2 was saved, 0 with it off when nothing was.
			// Control and sound go back to 1.
			Tap("BTN_SETTINGS_CANCEL_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Assert.Equal(savedCamera > 0 ? 1 : 0, GM.cameraCount);
			Assert.Equal(savedCamera > 0, GM.isBackview);
			Assert.Equal(1, GM.controlCount);
			Assert.Equal(1, GM.soundCount);
		}

		[Fact]
		public void StoreSellsPowerUpsAndBatsForCoins()
		{
			MainMenu(6000);
			Tap("BTN_STORE_NORMAL");
			Host.Frame();
			// The power-up takes 1000 of the 6000; after the buy its button is disabled and the
			// new balance, 5000, is drawn.
			Tap("JUMP_TO_SEMIFINAL - 1000");
			Host.Frame();
			Assert.Equal(5000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.True(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));
			Assert.False(Find("JUMP_TO_SEMIFINAL - 1000").Enabled);
			Assert.True(Shows("5000"));

			// BAT 3 is saved under Bat2, the keys being zero-based; owning it sets the bat
			// multiplier to 8 and takes the last 5000 coins.
			Tap("BAT 3 - 5000");
			Host.Frame();
			Assert.Equal("true", PlayerPrefs.GetString("Bat2"));
			Assert.Equal(8, GM.BatPowerMultiplier);
			Assert.Equal(0, GM.Total_Coins);
			Assert.False(Find("BAT 3 - 5000").Enabled);

			Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void StoreWithTooFewCoinsOpensTheInsufficientPopup()
		{
			MainMenu(400);
			Tap("BTN_STORE_NORMAL");
			Host.Frame();
			// 400 is short of the 500 price: nothing is taken and nothing unlocked.
			Tap("SPRING_BAT - 500");
			Assert.Equal(GAME_STATE.INSUFFICIENT_POPUP, GameStates.currentState);
			Assert.Equal(400, GM.Total_Coins);
			Assert.False(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
		}

		[Fact]
		public void CoinPacksNeedAPaidPurchase()
		{
			MainMenu(100);
			Tap("BTN_STORE_NORMAL");
			Host.Frame();
			Tap("2500 COINS");
			Host.Frame();
			Assert.True(Shows("Purchase not completed"));
			Assert.Equal(100, GM.Total_Coins);
			// Paid is on only for this tap; finally turns it off even if the tap throws, so it
			// does not stay on after this test.
			try
			{
				Billing.InAppBilling.SetPaid(true);
				Tap("2500 COINS");
			}
			finally
			{
				Billing.InAppBilling.SetPaid(false);
			}
			// 100 + 2500 = 2600, saved as Initial_coin.
			Assert.Equal(2600, PlayerPrefs.GetInt("Initial_coin"));
		}

		[Theory]
		[InlineData(650, 0, "Level: 6", null)]
		[InlineData(2000, 2, "Level: 12", "Two Star Rated")]
		public void AchievementsShowLevelRunsAndStars(int runs, int stars, string level, string starLabel)
		{
			// 650 runs is level 6 and 2000 is level 12, as in the level bands; 0 stars show no
			// label and 2 show only the two-star one.
			MainMenu();
			GM.Total_Runs = runs;
			GM.StarCount = stars;
			Tap("BTN_ACHIEVMENT_NORMAL");
			Host.Frame();
			Assert.True(Shows(level));
			Assert.True(Shows("Total Runs: " + runs));
			foreach (string label in new[] { "One Star Rated", "Two Star Rated", "Three Star Rated" })
				Assert.Equal(label == starLabel, Shows(label));
			Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void InsufficientPopupLeadsToTheStoreOrTheMainMenu()
		{
			MainMenu(50);
			// 50 coins is below the quick match gate, so the insufficient popup opens; Yes leads
			// to the store, No back to the menu.
			Tap("BTN_QUICK_MATCH_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.INSUFFICIENT_POPUP, GameStates.currentState);
			Tap("BTN_YES_NORMAL");
			Assert.Equal(GAME_STATE.STORE, GameStates.currentState);
			Host.Frame();
			Tap("BTN_BACK_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Tap("BTN_QUICK_MATCH_NORMAL");
			Host.Frame();
			Tap("BTN_NO_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Theory]
		[InlineData(0, GAME_STATE.GRAND_OFFER_ADS_POPUP)]
		[InlineData(1, GAME_STATE.MAIN_MENU)]
		public void GuestLoginShowsTheOfferWallUntilOfferCoinsWereEarned(int pokketCoins, GAME_STATE state)
		{
			Boot();
			// PokketCoinsEarned 0 makes the guest login show the offer popup; 1 goes straight to
			// the main menu.
			PlayerPrefs.SetInt("PokketCoinsEarned", pokketCoins);
			Go(GAME_STATE.MAINMENU_FBLOGIN);
			Tap("BTN_GUEST_NORMAL");
			Host.Frame();
			Assert.Equal(state, GameStates.currentState);
			if (state != GAME_STATE.GRAND_OFFER_ADS_POPUP)
				return;
			Assert.True(Shows("No offers available right now"));
			Tap("BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void HelpPagesThroughTheBattingAndBowlingScreens()
		{
			MainMenu();
			Go(GAME_STATE.HELP);
			Assert.True(Shows("TEX_GUIDE_1"));
			Tap("BTN_HELP_BAT_NORMAL");
			Host.Frame();
			// Batting help has 8 pages and bowling help 5, and the counter is drawn as current /
			// total.
			Assert.Equal(8, ImageDisplay.SharedInstance.totalScreens);
			Assert.True(Shows("TEX_HELP_BATTING_1") && Shows("1 / 8"));
			Host.Swipe(800, 300, 300, 300);   // drag left: next page
			Assert.True(Shows("TEX_HELP_BATTING_2"));
			Host.Click(900, 300);             // a tap at the right edge steps on
			Host.Wait(0.1f);
			Assert.True(Shows("3 / 8"));
			Host.Click(50, 300);              // and at the left edge back
			Host.Wait(0.1f);
			Assert.True(Shows("TEX_HELP_BATTING_2"));

			Tap("BTN_BACK_HELP_NORMAL");
			Host.Frame();
			// Back from a help page destroys the ImageDisplay clone before bowling help opens a
			// new one.
			Assert.Null(GameObject.Find("ImageDisplay(Clone)"));
			Tap("BTN_HELP_BOWL_NORMAL");
			Host.Frame();
			Assert.True(Shows("TEX_HELP_BOWLING_1") && Shows("1 / 5"));
			// Three full-width drags from page 1 end on the last page, 5 / 5.
			Host.Swipe(900, 300, 0, 300);
			Host.Swipe(900, 300, 0, 300);
			Host.Swipe(900, 300, 0, 300);
			Assert.True(Shows("TEX_HELP_BOWLING_5") && Shows("5 / 5"));

			Tap("BTN_HELP_CLOSE_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Assert.Null(GameObject.Find("ImageDisplay(Clone)"));
		}

		[Fact]
		public void FunModeHelpShowsItsTutorialAndClosesToWhereItCameFrom()
		{
			MainMenu();
			// In fun mode Help shows its own guide page without the batting and bowling buttons,
			// and Close returns to the main menu.
			GM.isFunMode = true;
			Go(GAME_STATE.HELP);
			Assert.True(Shows("TEX_GUIDE_10"));
			Assert.False(Shows("BTN_HELP_BAT_NORMAL"));
			Tap("BTN_HELP_CLOSE_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}
	}
}
