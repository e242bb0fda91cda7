/*
 * Drives the game's account screens through the host's simulated frames, clicks and typing,
 * against the App42 user and storage services reached through GameManager.sp. The tests then check
 * the game state, the saved preferences and the documents stored in the CRICKET/GlobalLeaderBoard
 * collection. Seed puts users and their leaderboard documents on the server, and Stored reads one
 * field back. LogIn and SignUp walk from the login chooser through the forms by button name. They
 * run a frame after each screen change so that the next screen is drawn before it is tapped or
 * typed into.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;
using static Tests.Harness;

namespace Tests
{
	/// <summary>
	/// Accounts and the game's server: guest, sign-up, e-mail login, Facebook, popups, logout,
	/// profile sync and the leaderboard.
	/// </summary>
	public class AccountsTests
	{
		/// <summary>
		/// Keeps the last successful response and ignores failures, so a failed lookup leaves
		/// Result null. Stored reads Result as soon as the call returns, so the service must call
		/// back before returning, or every lookup would look missing.
		/// </summary>
		class Answer : App42CallBack
		{
			public object Result;
			public void OnSuccess(object response) { Result = response; }
			public void OnException(Exception e) { }
		}

		/// <summary>
		/// Bob's leaderboard document keeps its numbers as JSON strings and only sortRuns as a
		/// plain number. The login test expects these values back in GM: 4321 coins, 650 runs, 7
		/// power-ups, 3 weekly power-ups and 6 levels.
		/// </summary>
		const string Bob = "{\"id\":\"bob@example.com\",\"Usename\":\"bob\",\"runs\":\"650\",\"coins\":\"4321\",\"powerUps\":\"7\",\"levels\":\"6\",\"weeklyPowerUps\":\"3\",\"sortRuns\":650}";

		// A user on the server, with the player's document when doc is given.
		static void Seed(string email, string password, string doc = null)
		{
			GameManager.sp.BuildUserService().CreateUser(email, password, email, new Answer());
			// Without doc the user can sign in but has no leaderboard document, so Stored then
			// returns null for that id.
			if (doc != null)
				GameManager.sp.BuildStorageService().InsertJSONDocument("CRICKET", "GlobalLeaderBoard", doc, new Answer());
		}

		static string Stored(string id, string key)
		{
			Answer a = new Answer();
			GameManager.sp.BuildStorageService().FindDocumentByKeyValue("CRICKET", "GlobalLeaderBoard", "id", id, a);
			// Takes the first document found and parses it with LitJson. A field stored as a JSON
			// string, such as "coins":"4321", comes back as its text "4321", which is why the
			// tests compare with strings.
			return a.Result == null ? null : LitJson.JsonMapper.ToObject(((Storage)a.Result).GetJsonDocList()[0].GetJsonDoc())[key].ToString();
		}

		// Clicks the index-th text or password field of the screen and types into it.
		static void Enter(int index, string text)
		{
			// Only text and password fields are counted, in the order Host.Screen lists them.
			// SignUp relies on that order being e-mail, password, repeated password and then name.
			Drawn field = Host.Screen.Where(d => d.Kind == "TextField" || d.Kind == "PasswordField").ElementAt(index);
			// Clicks 10 pixels in from the field's left edge at half its height. For a field at
			// (100, 200) that is 300 by 40, the click lands at (110, 220).
			Host.Click(field.Rect.x + 10, field.Rect.y + field.Rect.height / 2);
			// The click and the typed text each get their own frame, so the focus change is
			// handled before the keys arrive.
			Host.Frame();
			Host.Type(text);
			Host.Frame();
		}

		/// <summary>
		/// Boots and goes straight to the login chooser, the screen whose guest, Facebook and
		/// server-login buttons the tests tap.
		/// </summary>
		static void Chooser()
		{
			Boot();
			Go(GAME_STATE.MAINMENU_FBLOGIN);
		}

		static void LogIn(string email, string password)
		{
			Go(GAME_STATE.MAINMENU_FBLOGIN);
			// This button on the chooser opens the e-mail login form, and the frame after it draws
			// the form so Enter can find its two fields.
			Tap("BTN_SERVER_LOGIN_NORMAL");
			Host.Frame();
			Enter(0, email);
			Enter(1, password);
			// BTN_SERVERLOGIN_NORMAL, with no underscore between SERVER and LOGIN, is the form's
			// submit button and a different name from the chooser button above.
			Tap("BTN_SERVERLOGIN_NORMAL");
			Host.Frame();
		}

		static void SignUp(string name, string email, string password, string again)
		{
			Go(GAME_STATE.MAINMENU_FBLOGIN);
			Tap("BTN_SERVER_LOGIN_NORMAL");
			Host.Frame();
			// From the login form this opens the sign-up form, which has four fields.
			Tap("BTN_SIGNUP_NORMAL");
			Host.Frame();
			Enter(0, email);
			Enter(1, password);
			Enter(2, again);
			Enter(3, name);
			Tap("BTN_SUBMIT_NORMAL");
			Host.Frame();
		}

		[Fact]
		public void GuestGetsGuestCoinsAndTheGrandOffer()
		{
			Chooser();
			Tap("BTN_GUEST_NORMAL");
			Assert.Equal(GAME_STATE.GRAND_OFFER_ADS_POPUP, GameStates.currentState);
			Assert.Equal(1, PlayerPrefs.GetInt("isLoginAsGuest"));
			Assert.Equal(2000, GM.Total_Coins);
			Assert.Equal(2000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.False(GM.isAllowWeeklyTornament);
		}

		[Fact]
		public void SignUpCreatesTheUserAndReachesTheMenu()
		{
			Boot();
			// The e-mail is typed with capitals, but the assertions below expect it lower-cased
			// both on the server and in ServerLoginID.
			SignUp("alice", "Alice@Example.com", "secret1", "secret1");
			Assert.Equal(GAME_STATE.GRAND_OFFER_ADS_POPUP, GameStates.currentState);
			DrawnInOrder("TEX_COMMON_BG", "Hello  alice");
			Assert.Equal("alice", Stored("alice@example.com", "Usename"));
			Assert.Equal("alice@example.com", PlayerPrefs.GetString("ServerLoginID"));
			Assert.Equal("secret1", PlayerPrefs.GetString("ServerLoginpassword"));
			Assert.Equal("yes", PlayerPrefs.GetString("ServerLoginCredit"));
		}

		/// <summary>
		/// Each row breaks one rule: a blank name, passwords that differ, the seeded user's name
		/// "bob", the seeded user's e-mail, and an e-mail that is not an address. The messages must
		/// match the game's text exactly, double spaces included.
		/// </summary>
		[Theory]
		[InlineData("", "alice@example.com", "secret1", "UserName/ID can not be blank")]
		[InlineData("alice", "alice@example.com", "secret2", "Password  didn't Match")]
		[InlineData("bob", "alice@example.com", "secret1", "UserName Already Exist")]
		[InlineData("alice", "bob@example.com", "secret1", "User  with Same id already Exist")]
		[InlineData("alice", "alice", "secret1", "Please Enter Valid EmailId")]
		public void SignUpErrorsShowTheirPopup(string name, string email, string again, string message)
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			SignUp(name, email, "secret1", again);
			// The error popup is drawn over the sign-up screen: its background first, then the
			// message, then OK.
			DrawnInOrder("TEX_SERVER_SIGNUP", "TEX_QUIT_GAME_BG", message, "BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.SERVERSIGNUP, GameStates.currentState);
			Tap("BTN_OK_NORMAL");
			Host.Frame();
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
			Assert.True(Find("BTN_SUBMIT_NORMAL").Enabled);
			// After any sign-up error, including the name clash, no document exists for alice.
			Assert.Null(Stored("alice@example.com", "Usename"));
		}

		// the account is read back, then stored again.
		[Fact]
		public void EmailLoginReadsTheAccountBackAndStoresIt()
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			// Initial_coin starts at 99, so the check below shows that login replaced it with the
			// server's 4321.
			PlayerPrefs.SetInt("Initial_coin", 99);
			LogIn("bob@example.com", "pw");
			Assert.Equal(GAME_STATE.GRAND_OFFER_ADS_POPUP, GameStates.currentState);
			Assert.True(Shows("Hello  bob"));
			Assert.Equal(new[] { 4321, 650, 7, 3, 6 }, new[] { GM.Total_Coins, GM.Total_Runs, GM.Total_PowerUp, GM.Weekly_Total_PowerUp, GM.Total_level });
			Assert.Equal(4321, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal("custom", PlayerPrefs.GetString("isSucessfulLogin"));

			// The local totals are changed before quitting. Quitting must then upload coins from
			// Initial_coin (5000), runs 1000 and power-ups 9, and levels is expected as "8" rather
			// than the 6 read at login.
			PlayerPrefs.SetInt("Initial_coin", 5000);
			PlayerPrefs.SetInt("Total_Runs", 1000);
			GM.Total_Runs = 1000;
			GM.Total_PowerUp = 9;
			Host.Quit();
			Assert.Equal(new[] { "5000", "1000", "9", "8" }, new[] { "coins", "runs", "powerUps", "levels" }.Select(k => Stored("bob@example.com", k)));
		}

		[Theory]
		[InlineData("bob@example.com", "wrong", "Authentication Fail")]
		[InlineData("", "pw", "UserName/ID can not be blank")]
		[InlineData("bob@example.com", "", "Password can not be blank")]
		[InlineData("bob", "pw", "Please Enter Valid EmailId")]
		public void EmailLoginErrorsShowTheirPopup(string email, string password, string message)
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			LogIn(email, password);
			DrawnInOrder("TEX_SERVERLOGIN", "TEX_QUIT_GAME_BG", message, "BTN_OK_NORMAL");
			Assert.False(UserResponse.isSuccesfulLogin);
			Tap("BTN_OK_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.CUSTOMLOGIN, GameStates.currentState);
			Assert.Equal("no", PlayerPrefs.GetString("ServerLoginCredit"));
			// Back leaves the form for the chooser and clears the stored password.
			Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAINMENU_FBLOGIN, GameStates.currentState);
			Assert.Equal("", PlayerPrefs.GetString("ServerLoginpassword"));
		}

		// Refresh: the popup closes and the stored e-mail login signs in again.
		[Fact]
		public void ServerPopupRefreshSignsInAgain()
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			// These prefs are set as a successful e-mail login leaves them, so Refresh has stored
			// credentials to sign in with.
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			PlayerPrefs.SetString("ServerLoginID", "bob@example.com");
			PlayerPrefs.SetString("ServerLoginpassword", "pw");
			PlayerPrefs.SetString("isSucessfulLogin", "custom");
			// The popup is set before Go, so the chooser opens with it already showing.
			GameManager.currentPopUp = POP_TYPE.ISSUEWITHLOGINWITHSERVER;
			Go(GAME_STATE.MAINMENU_FBLOGIN);
			Assert.True(Shows("Issue With Network Connectivity Login As Guest "));
			Tap("BTN_REFRESH_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.GRAND_OFFER_ADS_POPUP, GameStates.currentState);
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
			Assert.False(GameManager.isPop);
			Assert.Equal(4321, GM.Total_Coins);
		}

		[Fact]
		public void FacebookIsRefusedRefreshRetriesAndOkPlaysAsGuest()
		{
			Chooser();
			Tap("BTN_FBLOGIN_NORMAL");
			Host.Frame();
			Assert.True(Shows("Issue With FB Connectivity Login As Guest "));
			// While the Facebook popup is up, the chooser's guest button is disabled.
			Assert.False(Find("BTN_GUEST_NORMAL").Enabled);
			Tap("BTN_REFRESH_NORMAL");
			Host.Frame();
			// Refresh only closes the popup and stays on the chooser. OK, below, continues as a
			// guest straight to MAIN_MENU, unlike the guest button, which leads to the grand offer
			// popup.
			Assert.Equal(GAME_STATE.MAINMENU_FBLOGIN, GameStates.currentState);
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
			Tap("BTN_FBLOGIN_NORMAL");
			Host.Frame();
			Assert.True(Shows("Issue With FB Connectivity Login As Guest "));
			Tap("BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
			Assert.Equal(1, PlayerPrefs.GetInt("isLoginAsGuest"));
			Assert.Equal(2000, GM.Total_Coins);
		}

		[Fact]
		public void AutoLoadFacebookIsRefusedToo()
		{
			Chooser();
			// AutoLoadFB is a private instance method, so it is found by reflection and invoked on
			// GM with no arguments.
			typeof(GameManager).GetMethod("AutoLoadFB", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(GM, null);
			Host.Frame();
			Assert.True(Shows("Issue With FB Connectivity Login As Guest "));
			Assert.False(UserResponse.isSuccesfulLogin);
		}

		// the single-OK popups; each OK closes it.
		[Theory]
		[InlineData(POP_TYPE.NONETWORK, "Network Error occur")]
		[InlineData(POP_TYPE.NOTACESSTOFB, "No Access to Facebook Server")]
		[InlineData(POP_TYPE.SERVERERROR, "Server not Responding")]
		[InlineData(POP_TYPE.WRONGSYSTEMDATE, "Please Check Sytem Time ")]
		[InlineData(POP_TYPE.GAMEEXIT, " Do you want to Exit?")]
		[InlineData(POP_TYPE.ALREADYPLAYEDTODAYIPL, "Today your not able to Play IPL ")]
		[InlineData(POP_TYPE.FACEBOOKLOGIN, " Login  using Facebook to Challenge/Invite friends ")]
		[InlineData(POP_TYPE.GUESTLOGIN_FACEBOOKPOPUP, " Login  using Facebook/Server to proceed ")]
		[InlineData(POP_TYPE.LIVEMATCH_MESSAGE, " Coming Soon ")]
		public void PopupShowsItsMessageAndOkCloses(POP_TYPE popup, string message)
		{
			Boot();
			GM.Total_Coins = 2000;
			Go(GAME_STATE.MAIN_MENU);
			// Setting the popup directly and running one frame draws it over the main menu
			// background.
			GameManager.currentPopUp = popup;
			Host.Frame();
			DrawnInOrder("TEX_MENU_BG", "TEX_QUIT_GAME_BG", message, "BTN_OK_NORMAL");
			Assert.True(GameManager.isPop);
			Tap("BTN_OK_NORMAL");
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
			Assert.False(GameManager.isPop);
		}

		[Fact]
		public void PushMessageClosesOnAnyTap()
		{
			Boot();
			Go(GAME_STATE.MAIN_MENU);
			GM.pushMessage = "New week!";
			GameManager.currentPopUp = POP_TYPE.PUSHMESSAGE;
			Host.Frame();
			Assert.True(Shows("New week!"));
			// A click at (10, 10), away from any button, is enough to close a push message.
			Host.Click(10, 10);
			Host.Frame();
			Assert.Equal(POP_TYPE.NONE, GameManager.currentPopUp);
		}

		// the profile is uploaded first.
		[Fact]
		public void LogoutFromSettingsClearsTheSession()
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			LogIn("bob@example.com", "pw");
			Go(GAME_STATE.STORE);
			// Buying the spring bat for 500 leaves 3821 of Bob's 4321 coins, and the check below
			// reads that value back from the server after logout.
			Tap("SPRING_BAT - 500");
			Go(GAME_STATE.SETTINGS);
			Tap("BTN_LOGOUT_NORMAL");
			Assert.Equal(GAME_STATE.MAINMENU_FBLOGIN, GameStates.currentState);
			Assert.Equal("3821", Stored("bob@example.com", "coins"));
			Assert.False(UserResponse.isSuccesfulLogin);
			Assert.Equal(new[] { "no", "", "", "no" }, new[] { "ServerLoginCredit", "ServerLoginID", "ServerLoginpassword", "isSucessfulLogin" }.Select(k => PlayerPrefs.GetString(k)));
		}

		[Theory]
		[InlineData("BTN_YES_NORMAL", GAME_STATE.MAINMENU_FBLOGIN, "no")]
		[InlineData("BTN_NO_NORMAL", GAME_STATE.MAIN_MENU, "yes")]
		public void LogoutWithASavedIplMatchAsksFirst(string button, GAME_STATE state, string credit)
		{
			Boot();
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			// A saved IPL match (flag 1, 40 runs in the current match) makes logout ask before
			// leaving.
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 40);
			PlayerPrefs.SetInt("IPL_TotalRuns", 100);
			Go(GAME_STATE.SETTINGS);
			Tap("BTN_LOGOUT_NORMAL");
			Assert.Equal(GAME_STATE.LOGOUT_POPUP, GameStates.currentState);
			Host.Frame();
			Assert.True(Shows("Do You Want To LogOut ?"));
			Tap(button);
			Assert.Equal(state, GameStates.currentState);
			Assert.Equal(credit, PlayerPrefs.GetString("ServerLoginCredit"));
			Assert.Equal(0, PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup"));
		}

		[Fact]
		public void LeaderboardListsThePlayersOnRefreshScrollsAndGoesBack()
		{
			Boot();
			Seed("bob@example.com", "pw", Bob);
			// Players p0 to p7 get runs from 900 down to 893, all above Bob's 650, so Bob comes
			// last in the list.
			for (int i = 0; i < 8; i++)
				Seed("p" + i + "@example.com", "pw", "{\"id\":\"p" + i + "@example.com\",\"Usename\":\"p" + i + "\",\"runs\":\"" + (900 - i) + "\",\"coins\":\"10\",\"sortRuns\":" + (900 - i) + "}");
			Go(GAME_STATE.MAIN_MENU);
			Go(GAME_STATE.LEADERBOARD);
			// Before Refresh is tapped the board lists nobody.
			Assert.False(Shows("bob"));
			Tap("BTN_REFRESH_NORMAL");
			Host.Frame();
			// p0 is drawn above p1, so rows run from most runs to fewest.
			Assert.True(Find("p0").Rect.y < Find("p1").Rect.y && Shows("900"));
			Assert.False(Shows("bob"));
			// Dragging upward by 100 pixels scrolls the list down, so Bob's row with his 4321
			// coins comes into view on the next frame.
			Host.Swipe(480, 400, 480, 300);
			Assert.True(GM.scrollPosition_leaderboard.y > 0);
			Host.Frame();
			Assert.True(Shows("bob") && Shows("4321"));
			Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

			// A list of more than 100 still shows its rows.
			for (int i = 0; i < 101; i++)
				LeaderBoardManager.playerdatalist.Add(new PlayerDatabase { Usename = "q" + i, runs = "1", coins = "1" });
			// The scroll is reset so the top rows, where p0 sits, are the visible ones.
			GM.scrollPosition_leaderboard = Vector2.zero;
			Go(GAME_STATE.LEADERBOARD);
			Assert.True(Shows("p0"));
		}
	}
}
