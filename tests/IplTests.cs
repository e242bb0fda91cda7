using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// IPL mode: nothing in the menus leads to it, so it runs from its states and public
	/// methods, against the App42 stand-in on a fixed server day (Sunday 14/01/2024).
	/// </summary>
	public class IplTests
	{
		/// <summary>
		/// This is the collection for the players' daily IPL data: the server date 14/01/2024
		/// written day_month_year with underscores, followed by a fixed suffix.
		/// </summary>
		const string Day = "14_01_2024_IPLUSERDAILYDATA";

		static void BootOnServerDay(bool loggedIn = true)
		{
			Harness.Boot();
			// The clock is fixed at 18:30 on 14 January 2024. UpdateTimeFromServer must run after
			// this line for the game to take that day, shown below as "14/01/2024".
			App42Server.Clock = () => new DateTime(2024, 1, 14, 18, 30, 0);
			Harness.GM.UpdateTimeFromServer();
			if (loggedIn)
			{
				// The login credit, ServerLoginID and ConstantUserLogin.Uniqueid all name the same
				// player, whose id later appears in the stored documents.
				PlayerPrefs.SetString("ServerLoginCredit", "yes");
				PlayerPrefs.SetString("ServerLoginID", "ana@mail.com");
				ConstantUserLogin.Uniqueid = "ana@mail.com";
			}
		}

		static List<Hashtable> Docs(string collection)
		{
			List<Hashtable> docs = new List<Hashtable>();
			try
			{
				// Reads up to 100 documents starting at offset 0. A collection that doesn't exist
				// yet throws App42NotFoundException, which leaves the list empty so tests can
				// assert Empty.
				foreach (var doc in GameManager.sp.BuildStorageService().FindAllDocuments("CRICKET", collection, 100, 0).GetJsonDocList())
					docs.Add((Hashtable)MiniJSON.jsonDecode(doc.GetJsonDoc()));
			}
			catch (App42NotFoundException)
			{
			}
			return docs;
		}

		static void Insert(string collection, string json)
		{
			// The callback ignores both outcomes, so an insert that fails goes unnoticed.
			GameManager.sp.BuildStorageService().InsertJSONDocument("CRICKET", collection, json, new Ignore());
		}

		class Ignore : App42CallBack
		{
			public void OnSuccess(object response) { }
			public void OnException(Exception e) { }
		}

		[Fact]
		public void IplMatchStartsIsSavedAndResumesFromItsPopup()
		{
			BootOnServerDay();
			Harness.GM.LoadIPL_Tournament();
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			// Entering the tournament loads the InGame scene and sets the match prefs: 30
			// power-ups, 15 overs and batting only.
			Harness.Go(GAME_STATE.IPL_TOURNAMENT);

			Assert.Equal("InGame", Host.ActiveScene);
			Assert.Equal(30, PlayerPrefs.GetInt("IPLTotal_PowerUp"));
			Assert.Equal(15, PlayerPrefs.GetInt("IPLTotalOversToPlay"));
			Assert.Equal(1, PlayerPrefs.GetInt("IPLisBattingOnly"));

			// Mid-match the innings is saved under the IPL keys, with the resume popup armed.
			Harness.GM.isPlayingIPL = true;
			Harness.GM.PlayerTeam[0].BatsmanRuns = 42;
			Harness.GM.PlayerTeam[0].Fours = 3;
			Harness.GM.SaveInGameData();
			Assert.Equal(1, PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup"));
			Assert.Equal(1, PlayerPrefs.GetInt("IPLisPlaying_IPLSET"));

			Host.LoadScene("MainMenu");
			Host.Frame();
			Harness.Go(GAME_STATE.IPL_GAMEDATASAVE_POPUP);
			Assert.True(Harness.Shows("Do You Want To Continue \n with previous IPL  Game?"));
			// menu keeps the GameManager read here, and the checks after Yes read from it.
			GameManager menu = Harness.GM;
			menu.playerTeamIndex = 4;  // a quick match's teams since
			menu.opponentTeamIndex = 7;
			// Yes restores the IPL teams 0 and 1 in place of 4 and 7. It also restores the saved
			// batsman's 42 runs and 3 fours, and disarms the popup.
			Harness.Tap("BTN_YES_NORMAL");

			Assert.Equal("InGame", Host.ActiveScene);
			Assert.True(menu.isPlayingIPL);
			Assert.Equal(new[] { 0, 1 }, new[] { menu.playerTeamIndex, menu.opponentTeamIndex });
			Assert.Equal(42, menu.PlayerTeam[0].BatsmanRuns);
			Assert.Equal(3, menu.PlayerTeam[0].Fours);
			Assert.Equal(0, PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup"));
		}

		[Fact]
		public void IplResumePopupNoGoesToMenuAndSureQuitYesFoldsTheRunsIn()
		{
			BootOnServerDay();
			Harness.GM.LoadIPL_Tournament();
			Harness.Go(GAME_STATE.IPL_GAMEDATASAVE_POPUP);
			Harness.Tap("BTN_NO_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

			// Yes on the quit popup folds the match into the total, 100 + 40 = 140. The day's
			// document gets the 40 as dailyRuns.
			PlayerPrefs.SetInt("IPL_TotalRuns", 100);
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 40);
			PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 1);
			Harness.Go(GAME_STATE.IPL_SURE_QUIT_POPUP);
			Harness.Tap("BTN_YES_NORMAL");
			Assert.Equal(140, PlayerPrefs.GetInt("IPL_TotalRuns"));
			Assert.Equal(40.0, Docs(Day).Single()["dailyRuns"]);
			Assert.Equal("yes", PlayerPrefs.GetString("isPlayedCurrentT20"));
			Assert.Equal(0, PlayerPrefs.GetInt("IPLisPlaying_IPLSET"));
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}

		[Fact]
		public void IplDaySavedAtLogoutIsReadBackAndRestoresTheInnings()
		{
			BootOnServerDay();
			Assert.Equal("14/01/2024", CustomCodeResponse.currentDateFromServer);
			Assert.Equal("14/01/2024", PlayerPrefs.GetString("currentDateFromServer"));
			Harness.GM.isPlayingIPL = true;
			PlayerPrefs.SetString("Registered", "yes");
			PlayerPrefs.SetString("registeredTeam", "KKR");
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 57);
			PlayerPrefs.SetInt("IPLWicketCount", 2);
			PlayerPrefs.SetInt("IPLNoOfOversDone", 3);
			PlayerPrefs.SetInt("IPLBallsTypeList.Count", 2);
			// The ball list is stored as a count plus one key per entry, each key being that
			// literal prefix followed by the index. The post turns it into the array [1, 2].
			PlayerPrefs.SetInt("IPLBallsTypeList.ToString()0", 1);
			PlayerPrefs.SetInt("IPLBallsTypeList.ToString()1", 2);

			// Posting twice, with 57 and then 61 runs, must leave a single document holding 61.
			// The second post therefore updates the day's document rather than adding another.
			Harness.GM.PostIPLDataForLogout();
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 61);
			Harness.GM.PostIPLDataForLogout();

			Hashtable doc = Docs(Day).Single();
			Assert.Equal("ana@mail.com", doc["id"]);
			Assert.Equal(61.0, doc["dailyRuns"]);
			Assert.Equal(new ArrayList { 1.0, 2.0 }, (ArrayList)doc["IPLBallsTypeList"]);

			Harness.GM.GetIPLDataFromServer();
			Assert.True(UserIplResponse.isGetDailyIPLData);
			Assert.Equal("KKR", UserIplResponse.playerDataForIpl.registeredTeam);

			Host.LoadScene("InGame");
			Host.Frame();
			// Invoke calls LoadValueFromServer by name with no delay, and the following frame lets
			// it run. It restores 2 wickets, 3 overs and 2 balls from the day read above.
			InGamecontroller.SharedInstance.Invoke("LoadValueFromServer", 0);
			Host.Frame();
			Assert.Equal(2, InGamecontroller.SharedInstance.WicketCount);
			Assert.Equal(3, InGamecontroller.SharedInstance.NoOfOversDone);
			Assert.Equal(2, InGamecontroller.SharedInstance.BallsTypeList.Count);
		}

		// Logout from Settings in IPL mode waits for the day's post, then reaches the login chooser.
		[Fact]
		public void IplLogoutEndsOnceTheDayAndTotalAreStored()
		{
			BootOnServerDay();
			Harness.GM.isPlayingIPL = true;
			Harness.GM.IPL_TotalRuns = 340;
			PlayerPrefs.SetInt("isTodayMatchLogin", 1);
			PlayerPrefs.SetString("Registered", "yes");
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 57);
			Harness.Go(GAME_STATE.SETTINGS);
			Harness.Tap("BTN_LOGOUT_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.MAINMENU_FBLOGIN, GameStates.currentState);
			// Logout has finished: isUserAllowToLogOut is false again and the loading text is
			// gone. Both the day's 57 runs and the tournament total of 340 are stored.
			Assert.False(Harness.GM.isUserAllowToLogOut);
			Assert.False(Harness.Shows("Loading..."));
			Assert.Equal(57.0, Docs(Day).Single()["dailyRuns"]);
			Assert.Equal(340.0, Docs("IPLTOURNAMENTDATA").Single()["total"]);
		}

		// The IPL pause menu's Leaderboard posts the player's day, then shows the day's table.
		[Fact]
		public void T20LeaderboardShowsTheDaysTeamsAndGoesBack()
		{
			BootOnServerDay();
			// Another player, b, supports MUM with 12 runs on the same day.
			Insert(Day, "{\"id\":\"b\",\"registeredTeam\":\"MUM\",\"dailyRuns\":12}");
			Harness.GM.LoadIPL_Tournament();
			Harness.Go(GAME_STATE.IPL_TOURNAMENT);
			PlayerPrefs.SetString("registeredTeam", "KKR");
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", 30);
			Harness.Go(GAME_STATE.PAUSE_MENU);
			Harness.Tap("BTN_PAUSE_LEADERBOARD_NORMAL");
			Assert.Equal(GAME_STATE.T20_LEADERBOARD, GameStates.currentState);
			Host.Frame();
			// The table lists each team with its supporter count and runs: MUM (1 supporter, 12
			// runs) before KKR (1 supporter, 30 runs).
			Harness.DrawnInOrder("MUM", "1", "12", "KKR", "1", "30");
			Harness.Tap("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		}

		[Theory]
		[InlineData("MUM", "MUM", "CHE", true)]   // yesterday's team won: rewarded once
		[InlineData("MUM", "CHE", "MUM", true)]
		[InlineData("MUM", "CHE", "RAJ", false)]  // it lost
		[InlineData("MUM", "", "", false)]        // no result from the server yet
		[InlineData("", "CHE", "RAJ", false)]     // no team yesterday
		public void LogoutRewardsASupporterOfYesterdaysWinner(string yesterday, string winner1, string winner2, bool rewarded)
		{
			BootOnServerDay();
			Harness.GM.isPlayingIPL = true;
			PlayerPrefs.SetString("Registered", "yes");
			PlayerPrefs.SetString("previousDayRegisteredTeam", yesterday);
			// These are the day's two winning teams. A reward is given when yesterday's team
			// matches either of them, and never when yesterday's team or both winners are empty.
			DailyWinnerDetails.realTeam_1 = winner1;
			DailyWinnerDetails.realTeam_2 = winner2;

			Harness.GM.PostIPLDataForLogout();

			Assert.Equal(rewarded ? "yes" : "", PlayerPrefs.GetString("isUserGetReward"));
			// The same outcome is stored in the day's document as a JSON boolean.
			Assert.Equal(rewarded, (bool)Docs(Day).Single()["isUserGetReward"]);
		}

		[Fact]
		public void NoIplSaveForAnUnregisteredPlayerOutsideIpl()
		{
			BootOnServerDay();
			// Neither call writes anything for an unregistered player, even with isPlayingIPL set
			// before the second.
			PlayerPrefs.SetString("Registered", "no");
			Harness.GM.PostIPLDataForLogout();
			Harness.GM.isPlayingIPL = true;
			Harness.GM.PostIPlDatForUserGetReward();
			Assert.Empty(Docs(Day));
		}

		[Theory]
		[InlineData(4900, 150, 0, true)]
		[InlineData(4800, 150, 0, false)]  // under 5000
		[InlineData(4900, 150, 10, false)] // the list already holds ten
		public void FiveThousandRunListTakesTheFirstTenToReach5000(int serverRuns, int matchRuns, int onList, bool listed)
		{
			BootOnServerDay();
			// The end of an IPL match posts the player's IPL total.
			Harness.GM.isPlayingIPL = true;
			Harness.GM.IPL_TotalRuns = serverRuns;
			Harness.GM.GetBatCoins();
			for (int i = 0; i < onList; i++)
				Insert("IPL5000Scorer", "{\"id\":\"p" + i + "\",\"total\":5000}");

			GameManager.GetTotalRunsinIPLBYUSER();
			Assert.Equal(serverRuns, UserIplTotalRunsScored.ServerGetRuns);
			Harness.GM.SaveInGameData();
			// The match runs are set after SaveInGameData, so the post sees serverRuns plus
			// matchRuns.
			PlayerPrefs.SetInt("IPLCurrentMatchRunsSET", matchRuns);
			Harness.GM.PostIPlFiveThousandList();
			Harness.GM.GetIPLfiveThousandScorerData();

			Assert.Equal(listed, Docs("IPL5000Scorer").Any(d => (string)d["id"] == "ana@mail.com"));
			Assert.Equal(listed, Harness.GM.IsIPLRewarded);
			// The count grows by one only when the player was listed.
			Assert.Equal(onList + (listed ? 1 : 0), Harness.GM.GetCountPostIPlFiveThousandList());
		}

		[Fact]
		public void MapReduceCountsSupportersAndRunsPerTeam()
		{
			BootOnServerDay();
			Insert(Day, "{\"id\":\"a\",\"registeredTeam\":\"KKR\",\"dailyRuns\":30}");
			Insert(Day, "{\"id\":\"b\",\"registeredTeam\":\"KKR\",\"dailyRuns\":45}");
			Insert(Day, "{\"id\":\"c\",\"registeredTeam\":\"MUM\",\"dailyRuns\":12}");

			// The day's documents give KKR 2 supporters and 30 + 45 = 75 runs, and MUM 1 supporter
			// and 12 runs.
			Harness.GM.CallMapRequest();
			Assert.Equal(new Dictionary<string, int> { { "KKR", 2 }, { "MUM", 1 } }, ParserHelper.DataOfSuppoterCount);
			Assert.Equal(new Dictionary<string, int> { { "KKR", 75 }, { "MUM", 12 } }, ParserHelper.DataOfDailyRunsForTeam);

			// A custom map and reduce summing every document's dailyRuns gives the tournament
			// total, 30 + 45 + 12 = 87.
			Harness.GM.FindObjectByMapReduce("function map(){ emit(this.registeredTeam,this.dailyRuns);}", "function sum(k, runs){ return Array.sum(runs);}", GameManager.TypeOfMapReduceRequest.TOURNAMENTTOTALSCORE);
			Assert.Equal(87, ParserHelper.totalTournamentScore);
		}

		[Fact]
		public void FixtureLoaderWaitsForTheDayThenFetchesEachTeamsFlag()
		{
			BootOnServerDay();
			// The local server serves flag images under Prefix. Only KKR has a flag entry, so
			// MUM's flag stays null.
			LocalServer flags = new LocalServer();
			string url = flags.Prefix;
			Insert("T20TEAMFLAGS", "{\"teamName\":\"KKR\",\"flagUrl\":\"" + url + "kkr.png\"}");
			DataFetcher.FetchDataResponseOfIPL.MatchInfo match = new DataFetcher.FetchDataResponseOfIPL.MatchInfo();
			match.teamsOFGroup[0] = new List<string> { "KKR", "MUM" };
			match.GroupAStartTime = "16:00";
			// The fixture is keyed by the server date in the same dd/MM/yyyy form.
			DataFetcher.FetchDataResponseOfIPL.matchDetails["14/01/2024"] = match;

			Harness.GM.StartCoroutine(Harness.GM.Loader());
			Host.Frame();
			// The loader coroutine waits while isLoadIPLDATA is false, so one frame loads nothing.
			Assert.False(Harness.GM.isGroupTeamDataLoad);

			Harness.GM.isLoadIPLDATA = true;
			Host.Frame();
			// The server stays up for the frame that fetches the flag and is disposed only after
			// it.
			flags.Dispose();
			Assert.True(Harness.GM.isGroupTeamDataLoad);
			Assert.Equal("KKR", Harness.GM.groupTeams[0][0]);
			Assert.Equal("16:00", GameManager.GroupATeamTime);
			Assert.Equal(34.12f, Harness.GM.T20_FIXTURE_SCREEN_YPos);
			// The fetched flag texture is named after its URL.
			Assert.Equal(url + "kkr.png", GameManager.T20_Teams["KKR"].flag.name);
			Assert.Null(GameManager.T20_Teams["MUM"].flag);
		}
	}
}
