/*
 * Exercises the weekly tournament against App42 storage and a fixed clock installed through
 * App42Server.Clock. Seed inserts the reward document and two hall scores, and SignedIn fakes a
 * finished e-mail login before fetching reward info. ToRewardHall walks from the terms to the
 * hall, and Uploaded reads scores back by user name. Tests set the clock before seeding and
 * signing in, so the countdown and the end-of-week flag come from it.
 */
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The weekly tournament's terms, reward hall and entry, the countdown, the score upload.</summary>
	public class WeeklyTests
	{
		/// <summary>
		/// The suffix matches the tournament number "7" in the seeded reward document.
		/// </summary>
		const string Hall = "RewardManagement7";

		class Ignore : App42CallBack
		{
			public void OnSuccess(object response) { }
			public void OnException(Exception e) { }
		}

		/// <summary>
		/// Each call builds a new StorageService with an empty key and secret.
		/// </summary>
		static StorageService Store() { return new ServiceAPI("", "").BuildStorageService(); }

		// The week's reward (week 7), two scores of the week and the main menu's weekly texts.
		static void Seed(bool rewardInfo = true, string picture = null)
		{
			// Without the reward document, UploadGates expects no upload; the image field is added
			// only when a picture URL is given.
			if (rewardInfo)
				Store().InsertJSONDocument(GameManager.dbName, "WeeklyRewardData", "{\"WeeklyRewardName\":\"Hero Coin\",\"WeeklyRewardDescription\":\"Top scorer wins 10000 coins\",\"WeeklyRewardCoins\":10000,\"WeeklyTournamentNo\":\"7\"" + (picture == null ? "" : ",\"WeeklyRewardImage\":\"" + picture + "\"") + "}", new Ignore());
			Store().InsertJSONDocument(GameManager.dbName, Hall, "{\"id\":\"ann@mail.com\",\"userName\":\"ann\",\"typeOfLogin\":\"CustomLogin\",\"rewardRun\":120}", new Ignore());
			Store().InsertJSONDocument(GameManager.dbName, Hall, "{\"id\":\"bob@mail.com\",\"userName\":\"bob\",\"typeOfLogin\":\"CustomLogin\",\"rewardRun\":240}", new Ignore());
		}

		// What a successful e-mail login leaves behind, then its GetRewardCoinsInfo.
		static void SignedIn(int coins, bool guest = false)
		{
			// A "yes" credit plus an ID marks a stored login; isLoginAsGuest set to 1 marks a
			// guest, which UploadGates expects to block uploads.
			PlayerPrefs.SetString("ServerLoginCredit", "yes");
			PlayerPrefs.SetString("ServerLoginID", "ann@mail.com");
			PlayerPrefs.SetInt("isLoginAsGuest", guest ? 1 : 0);
			ConstantUserLogin.userName = "ann";
			// 120 equals ann's seeded rewardRun, so her local and server totals start out equal.
			PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", 120);
			Harness.GM.Total_Coins = coins;
			// Later assertions rely on this call storing WeeklyTournamentNo and setting
			// isAllowWeeklyTornament.
			Harness.GM.GetRewardCoinsInfo();
		}

		static void Clock(string time)
		{
			DateTime at = DateTime.Parse(time, System.Globalization.CultureInfo.InvariantCulture);
			// The lambda returns the captured time, so every App42 call sees the same moment and
			// the clock never advances.
			App42Server.Clock = () => at;
		}

		// LoadWeeklyTournament -> TERMS, tick, Agree -> REWARDHALL.
		static void ToRewardHall()
		{
			Harness.GM.LoadWeeklyTournament();
			Host.Frame();
			Assert.Equal(GAME_STATE.TERMS, GameStates.currentState);
			// Agree starts disabled until the checkbox at (277, 242) is clicked; after two frames
			// the tick is drawn.
			Assert.False(Harness.Find("BTN_AGREE_NORMAL").Enabled);
			Host.Click(277, 242);
			Host.Frame();
			Host.Frame();
			Assert.True(Harness.Shows("TEX_CHECKARROW"));
			Harness.Tap("BTN_AGREE_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.REWARDHALL, GameStates.currentState);
		}

		// The scores of week 7 on the server, by user name.
		static Dictionary<string, int> Uploaded(string collection = Hall)
		{
			Dictionary<string, int> runs = new Dictionary<string, int>();
			try
			{
				// Up to 100 documents are read from offset 0, and a later document with the same
				// userName overwrites an earlier entry.
				foreach (Storage.JSONDocument doc in Store().FindAllDocuments(GameManager.dbName, collection, 100, 0).GetJsonDocList())
				{
					LitJson.JsonData data = LitJson.JsonMapper.ToObject(doc.GetJsonDoc());
					runs[(string)data["userName"]] = (int)data["rewardRun"];
				}
			}
			catch (App42NotFoundException) { }
			return runs;
		}

		[Fact]
		public void TermsRewardHallAndEntryToTheMatch()
		{
			Harness.Boot();
			Clock("2024-01-11 10:00:00");
			LocalServer pictures = new LocalServer();
			Seed(picture: pictures.Prefix + "hero.png");
			SignedIn(7200);
			Harness.Go(GAME_STATE.MAIN_MENU);
			// The weekly button is disabled here, so the test enters through LoadWeeklyTournament
			// directly.
			Assert.False(Harness.Find("BTN_WEEKLY_TOUR_NORMAL").Enabled);

			ToRewardHall();
			// The picture server closes once the hall has loaded, so the picture shown must come
			// from the download already made.
			pictures.Dispose();
			Assert.True(LoadReward.IsRewardPicLoad);
			Assert.True(Harness.Shows(pictures.Prefix + "hero.png"));
			Assert.True(Harness.Shows("Top scorer wins 10000 coins"));
			Assert.True(Harness.Shows("120"));
			// Bob's 240 is drawn above ann's 120, so the hall lists higher scores first.
			Assert.True(Harness.Find("bob").Rect.y < Harness.Find("ann").Rect.y);
			Assert.True(Harness.Shows("240"));

			Harness.Tap("BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.WEEKLY_TOURNAMENT, GameStates.currentState);
			Host.Frame();
			Assert.Equal("InGame", Host.ActiveScene);
			Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
			// Entry costs 5000 coins: 7200 − 5000 = 2200.
			Assert.Equal(2200, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(1, PlayerPrefs.GetInt("WisBattingOnly"));

			// Saved mid-match and resumed after a quick match with other teams: the weekly teams come back.
			Harness.GM.SaveInGameData();
			Harness.GM.playerTeamIndex = 4;
			Harness.GM.opponentTeamIndex = 7;
			Harness.Go(GAME_STATE.W_GAMEDATASAVE_POPUP);
			Harness.Tap("BTN_YES_NORMAL");
			// Resuming the weekly save restores team indices 0 and 1 over the 4 and 7 set after
			// saving.
			Assert.Equal(new[] { 0, 1 }, new[] { Harness.GM.playerTeamIndex, Harness.GM.opponentTeamIndex });
		}

		[Fact]
		public void DisagreeAndTooFewCoins()
		{
			Harness.Boot();
			Seed();
			SignedIn(4000);
			// 4000 coins is below the 5000 entry, so no terms open and the state stays MAIN_MENU.
			Harness.GM.LoadWeeklyTournament();
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

			Harness.GM.Total_Coins = 7200;
			Harness.GM.LoadWeeklyTournament();
			Host.Frame();
			Harness.Tap("BTN_DISAGREE_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

			ToRewardHall();
			// Coins are checked again on OK; dropping to 4000 keeps the hall open and shows the
			// warning.
			Harness.GM.Total_Coins = 4000;
			Harness.Tap("BTN_OK_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.REWARDHALL, GameStates.currentState);
			Assert.True(Harness.Shows("You Need To Have Mininum 5000 Coins To Play Weekly Tournament"));
			Harness.Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void RewardHallCountsDownOnSundayAndEndsUploads()
		{
			Harness.Boot();
			Clock("2024-01-14 18:30:00");
			Seed();
			SignedIn(7200);
			ToRewardHall();
			// At 18:30 on the last day the countdown shows hours and minutes to midnight, here
			// 5:30, and the tournament counts as ended.
			Assert.True(Harness.Shows("5:30"));
			Assert.True(Harness.Shows("Time"));
			Assert.True(Harness.Shows("Remaining :"));
			Assert.True(Harness.GM.isendweeklytournament);

			PlayerPrefs.SetInt("WCurrentMatchRunsSET", 35);
			Harness.Tap("BTN_OK_NORMAL");
			Host.Frame();
			Assert.Equal("InGame", Host.ActiveScene);
			// Once the week has ended, the 35 runs are not added and ann stays at the seeded 120.
			Assert.Equal(120, Uploaded()["ann"]);
		}

		/// <summary>
		/// Days left count through the week's last day: Monday gives 7, Thursday 4 even at 23:59,
		/// and Saturday 2. On the last day the count switches to hours and minutes, and at 17:30
		/// the week counts as ended while at 17:00 it does not.
		/// </summary>
		[Theory]
		[InlineData("2024-01-08 10:00:00", "7", "Days", "Left", false)]
		[InlineData("2024-01-11 23:59:00", "4", "Days", "Left", false)]
		[InlineData("2024-01-13 23:00:00", "2", "Days", "Left", false)]
		[InlineData("2024-01-14 17:00:00", "7:00", "Time", "Remaining", false)]
		[InlineData("2024-01-14 17:30:00", "6:30", "Time", "Remaining", true)]
		public void CountdownByDayAndHour(string now, string day, string type, string status, bool ended)
		{
			Harness.Boot();
			Clock(now);
			// CallTime reads the fixed clock and sets the static day, type and status fields as
			// well as the GameManager end flag.
			CallCustomCode.customCode.CallTime();
			Assert.Equal(day, CallCustomCode.day);
			Assert.Equal(type, CallCustomCode.typeofRemainingtime);
			Assert.Equal(status, CallCustomCode.timestatus);
			Assert.Equal(ended, Harness.GM.isendweeklytournament);
		}

		[Fact]
		public void WeeklyScoreUploadFromThePauseMenuAndRewardInfo()
		{
			Harness.Boot();
			Seed();
			// The WeeklyPopUp document with id "Info" supplies the two messages read by
			// PushWeekly_TournamentMessage.
			Store().InsertJSONDocument(GameManager.dbName, "WeeklyPopUp", "{\"id\":\"Info\",\"week\":\"Weekly tournament open\",\"status\":\"Log in to play\"}", new Ignore());
			SignedIn(7200);
			Assert.Equal("7", PlayerPrefs.GetString("WeeklyTournamentNo"));
			Assert.True(Harness.GM.isAllowWeeklyTornament);
			Harness.GM.PushWeekly_TournamentMessage();
			Assert.Equal("Weekly tournament open", DataFetcher.FetchDataResponse.WeeklyPopMessage);
			Assert.Equal("Log in to play", DataFetcher.FetchDataResponse.WeeklyStatusMessage);

			ToRewardHall();
			Harness.Tap("BTN_OK_NORMAL");
			Host.Frame();
			PlayerPrefs.SetInt("WCurrentMatchRunsSET", 35);
			Harness.Go(GAME_STATE.PAUSE_MENU);
			Harness.Tap("BTN_PAUSE_LEADERBOARD_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.REWARDHALL, GameStates.currentState);
			// Opening the leaderboard from the pause menu uploads ann's total, 120 stored + 35
			// this match = 155, and leaves bob unchanged.
			Assert.Equal(new Dictionary<string, int> { { "ann", 155 }, { "bob", 240 } }, Uploaded());
			Assert.True(Harness.Shows("155"));
			// When reached from the pause menu, the hall is drawn without the OK button.
			Assert.False(Harness.Shows("BTN_OK_NORMAL"));

			Harness.GM.SaveRewardWinnerDataToServer();
			// The winner save writes ann with 0 runs to a separate collection.
			Assert.Equal(0, Uploaded("RewardCurrentWinnerData")["ann"]);
			PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", 0);
			Harness.GM.GetCurrentPlayerRewarddata();
			// The local total is restored from the server's 155 after the pref was zeroed.
			Assert.Equal(155, PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns"));
		}

		/// <summary>
		/// Only the first case uploads 155. Being a guest, having no reward document, the week
		/// having ended or skipping LoadWeeklyTournament each leaves ann at 120.
		/// </summary>
		[Theory]
		[InlineData(false, true, "2024-01-11 10:00:00", true, 155)]
		[InlineData(true, true, "2024-01-11 10:00:00", true, 120)]
		[InlineData(false, false, "2024-01-11 10:00:00", true, 120)]
		[InlineData(false, true, "2024-01-14 18:30:00", true, 120)]
		[InlineData(false, true, "2024-01-11 10:00:00", false, 120)]
		public void UploadGates(bool guest, bool rewardInfo, string now, bool weekly, int expected)
		{
			Harness.Boot();
			Clock(now);
			Seed(rewardInfo);
			SignedIn(7200, guest);
			PlayerPrefs.SetString("WeeklyTournamentNo", "7");
			if (weekly)
				Harness.GM.LoadWeeklyTournament();
			CallCustomCode.customCode.CallTime();
			PlayerPrefs.SetInt("WCurrentMatchRunsSET", 35);
			Harness.GM.SaveRewardDataToServer();
			Assert.Equal(expected, Uploaded()["ann"]);
		}
	}
}
