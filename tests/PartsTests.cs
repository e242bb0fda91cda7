/*
 * Tests single rules and small scene parts one at a time. GameManager's level, career run, bat,
 * star and score-unpacking rules are called directly. The Parts scene hosts the toss coin, swipe
 * trail, lob, prediction cells and joystick, advanced with Host frames and waits. Custom code runs
 * against a set server clock, the coin tool rewrites a temporary JSON data file, and downloads,
 * coroutines and event tracking talk to a LocalServer on the loopback address.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Levels and career rules, toss coin, carousel, swipe trail, lob, prediction cell, joystick,
	/// custom code, the coin tool, downloads and event tracking.</summary>
	public class PartsTests
	{
		/// <summary>
		/// Returns the first active object of type T in the loaded scene, or null when there is
		/// none.
		/// </summary>
		static T Part<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

		// ---- levels, career runs, bats, stars, Facebook score ----

		[Fact]
		public void AchievementsShowLevelAndStars()
		{
			Harness.Boot();
			Harness.Go(GAME_STATE.MAIN_MENU);
			Harness.GM.Total_Runs = 100;
			Harness.GM.StarCount = 2;
			Harness.Tap("BTN_ACHIEVMENT_NORMAL");
			Host.Frame();
			Assert.Equal(GAME_STATE.ACHIEVEMENTS, GameStates.currentState);
			// 100 runs is the first run count of level 2.
			Assert.True(Harness.Shows("Level: 2"));
			Assert.True(Harness.Shows("Two Star Rated"));
		}

		[Theory]
		[InlineData(0, 1)] [InlineData(99, 1)] [InlineData(100, 2)] [InlineData(199, 2)] [InlineData(200, 3)]
		[InlineData(400, 5)] [InlineData(500, 6)] [InlineData(650, 6)] [InlineData(700, 7)] [InlineData(1300, 10)]
		[InlineData(1500, 11)] [InlineData(1800, 12)] [InlineData(2000, 12)] [InlineData(2699, 14)] [InlineData(2700, 15)] [InlineData(9000, 15)]
		public void LevelBands(int runs, int level)
		{
			Harness.Boot();
			// SetGameLevel reads the field and GetTotal_Level the saved Total_Runs, and both must
			// agree; GetTotal_Level also saves the level. Bands are 100 runs apart up to level 5
			// (400 gives 5), 500 and 650 share level 6, 1800 and 2000 share level 12, and 2700 or
			// more stops at 15.
			Harness.GM.Total_level = 0;
			Harness.GM.Total_Runs = runs;
			Harness.GM.SetGameLevel();
			Assert.Equal(level, Harness.GM.Total_level);

			Harness.GM.Total_level = 0;
			PlayerPrefs.SetInt("Total_level", 0);
			PlayerPrefs.SetInt("Total_Runs", runs);
			Harness.GM.GetTotal_Level();
			Assert.Equal(level, PlayerPrefs.GetInt("Total_level"));
			Assert.Equal(level, Harness.GM.Total_level);
		}

		// Batting adds the match runs, bowling-only nothing, batting-and-bowling while bowling the target less one;
		// above 5000 every call adds a star.
		[Theory]
		[InlineData("bat", true, 40, 0, 1000, 1040, 0)]
		[InlineData("bowl", false, 40, 0, 1000, 1000, 0)]
		[InlineData("both", true, 40, 151, 1000, 1040, 0)]
		[InlineData("both", false, 40, 151, 1000, 1150, 0)]
		[InlineData("bat", true, 10, 0, 4995, 5005, 1)]
		public void CareerRuns(string mode, bool batting, int runs, int target, int before, int after, int stars)
		{
			Harness.Boot();
			GameManager gm = Harness.GM;
			gm.isBattingOnly = mode == "bat";
			gm.isBowlingOnly = mode == "bowl";
			gm.isBattingBowling = mode == "both";
			gm.isPlayerBatting = batting;
			gm.CurrentMatchRuns = runs;
			gm.TargetRuns = target;
			gm.Total_Runs = before;
			gm.StarCount = 0;
			// Worked cases: batting-and-bowling while bowling with target 151 adds 150, so 1000
			// becomes 1150; 4995 + 10 = 5005 passes 5000 and gives one star.
			gm.GetTotalRuns();
			Assert.Equal(after, PlayerPrefs.GetInt("Total_Runs"));
			Assert.Equal(stars, gm.StarCount);
		}

		// GetBatIcon (the store's) lets the best owned bat win; CalculateBatPowerMultiplier the first one owned.
		[Theory]
		[InlineData("true", "", "", 2, 2)]
		[InlineData("", "true", "", 4, 4)]
		[InlineData("true", "", "true", 8, 2)]
		[InlineData("", "", "", 3, 3)]
		public void BatMultiplier(string bat0, string bat1, string bat2, int icon, int calculated)
		{
			Harness.Boot();
			GameManager gm = Harness.GM;
			gm.Bat0 = bat0; gm.Bat1 = bat1; gm.Bat2 = bat2;
			PlayerPrefs.SetString("Bat0", bat0); PlayerPrefs.SetString("Bat1", bat1); PlayerPrefs.SetString("Bat2", bat2);
			gm.BatPowerMultiplier = 3;
			gm.GetBatIcon();
			// Bat0 gives 2, Bat1 gives 4 and Bat2 gives 8, and with no bat owned the multiplier
			// stays at 3; with Bat0 and Bat2 owned, the icon takes 8 and the calculation 2.
			Assert.Equal(icon, gm.BatPowerMultiplier);
			gm.BatPowerMultiplier = 3;
			gm.CalculateBatPowerMultiplier();
			Assert.Equal(calculated, gm.BatPowerMultiplier);
		}

		[Theory]
		[InlineData(0, null)] [InlineData(1, "One Star Rated")] [InlineData(3, "Three Star Rated")] [InlineData(4, null)]
		public void StarLabel(int stars, string label)
		{
			Harness.Boot();
			Harness.GM.StarCount = stars;
			Harness.Go(GAME_STATE.ACHIEVEMENTS);
			string[] labels = { "One Star Rated", "Two Star Rated", "Three Star Rated" };
			// FirstOrDefault gives the first label drawn, or null when none is, as for 0 and 4
			// stars.
			Assert.Equal(label, labels.FirstOrDefault(Harness.Shows));
		}

		// The score is runs then six digits of coins for 8 to 10 characters; "0" is a new player; other lengths are all runs.
		[Theory]
		[InlineData("0123001500", 123, 1500)]
		[InlineData("123004000", 123, 4000)]
		[InlineData("12000750", 12, 750)]
		[InlineData("0", 0, 2000)]
		[InlineData("42", 42, 1000)]
		[InlineData("abcdefgh", 0, 2000)]
		public void FacebookScoreUnpacked(string score, int runs, int coins)
		{
			Harness.Boot();
			Harness.GM.isLoginAsFacebookUser = true;
			// Worked: 0123001500 has 10 characters; its last six, 001500, are 1500 coins and the
			// first four, 0123, are 123 runs, while 12000750 gives 12 runs and 750 coins. The
			// two-character 42 is all runs with 1000 coins, and 0 and the unparsable abcdefgh give
			// 0 runs and 2000 coins.
			Harness.GM.GetFBData(score);
			Assert.Equal(runs, PlayerPrefs.GetInt("Total_Runs"));
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(runs < 100 ? 1 : 2, Harness.GM.Total_level);
		}

		[Fact]
		public void FacebookScoreIgnoredForOthers()
		{
			Harness.Boot();
			Harness.GM.Total_Coins = 700;
			// Without isLoginAsFacebookUser the score is ignored: the coins stay and no Total_Runs
			// key is written.
			Harness.GM.GetFBData("0123001500");
			Assert.Equal(700, Harness.GM.Total_Coins);
			Assert.False(PlayerPrefs.HasKey("Total_Runs"));
		}

		// ---- the parts scene ----

		[Fact]
		public void TossCoinShownMidClip()
		{
			Harness.Boot("Parts");
			Renderer coin = Part<Toss_Coin>().GetComponent<Renderer>();
			Assert.False(coin.enabled);
			// The 2-second clip plays by itself: hidden until 0.672 s, shown until 1.538 s.
			foreach (var (seconds, shown) in new[] { (0.6f, false), (0.4f, true), (0.6f, false), (1f, false) })
			{
				// The waits add up to 0.6, 1.0, 1.6 and 2.6 seconds from the start.
				Host.Wait(seconds);
				Assert.Equal(shown, coin.enabled);
			}
		}

		// The list opens on item 1; a drag left moves one item per partWidth (960 / 14), settling on the nearest,
		// within 0 and 14.
		[Theory]
		[InlineData(0f, 1)] [InlineData(-137.2f, 3)] [InlineData(-20f, 1)] [InlineData(-50f, 2)] [InlineData(400f, 0)] [InlineData(-900f, 14)]
		public void CarouselSwipe(float dx, int option)
		{
			Harness.Boot();
			Host.Frame();
			Assert.Equal(1, SwipeScrollableObjects.currentSelectedOption);
			// partWidth is about 68.57 px: -137.2 moves two items, to 3; -20 is under half an item
			// and stays on 1, while -50 is over half and moves to 2; +400 stops at 0 and -900 at
			// 14.
			if (dx != 0f)
				Host.Swipe(480, 300, 480 + dx, 300);
			Host.Wait(2);
			Assert.Equal(option, SwipeScrollableObjects.currentSelectedOption);
			// Level objects are numbered one-based, so option 3 is Level4, and the chosen one ends
			// centred at x 0, z -313.
			Transform level = GameObject.Find("SubChallanges1/BackGround/Objects/Level" + (option + 1)).transform;
			Assert.Equal(0f, level.position.x, 1);
			Assert.Equal(-313f, level.position.z, 1);
		}

		[Fact]
		public void SwipeTrailEasesToEndThenGoes()
		{
			Harness.Boot("Parts");
			SwipeTrail trail = SwipeTrail.SharedInstance;
			trail.setSwipeTrailEffect(new Vector2(100, 100), new Vector2(400, 300), true);
			Transform particle = trail.swipeMovingObject;
			// The particle starts at the start point; one frame later it has covered 50 of the 300
			// x units to the end, and sizeGrow has dropped by 2/30.
			Assert.Equal(new Vector3(100, 100, 0), particle.position);
			Host.Frame();
			Assert.Equal(150f, particle.position.x, 2);
			Assert.Equal(1f - 2f / 30, particle.GetComponent<ParticleAnimator>().sizeGrow, 4);

			// While one is in flight a call only sets the flag: false holds it still.
			trail.setSwipeTrailEffect(new Vector2(0, 0), new Vector2(10, 10), false);
			Host.Frame();
			Assert.Same(particle, trail.swipeMovingObject);
			Assert.Equal(150f, particle.position.x, 2);

			trail.setSwipeTrailEffect(new Vector2(0, 0), new Vector2(10, 10), true);
			// With the flag back on it finishes the first path, not the new one: endPos is still
			// the first end, the flag turns off and the particle clone is destroyed.
			Host.Wait(1.5f);
			Assert.False(trail.showTrailEffect);
			Assert.True(Vector3.Distance(trail.endPos, new Vector3(400, 300, 0)) < 1e-3f);
			Assert.Null(GameObject.Find("SwipeParticle(Clone)"));
			// Once finished, a new call starts a fresh particle at its own start point.
			trail.setSwipeTrailEffect(new Vector2(10, 20), new Vector2(30, 40), true);
			Assert.Equal(new Vector3(10, 20, 0), trail.swipeMovingObject.position);
		}

		[Fact]
		public void LobPeaksHalfwayAndLands()
		{
			Harness.Boot("Parts");
			Transform ball = GameObject.Find("Ball").transform;
			// After 14/30 s the ball is halfway in x, 10 of 20, at the top of its arc, 11; one
			// second later it rests at 20, 1, 0.
			Host.Wait(14f / 30);
			Assert.Equal(10f, ball.position.x, 2);
			Assert.Equal(11f, ball.position.y, 2);
			Host.Wait(1);
			Assert.True(Vector3.Distance(ball.position, new Vector3(20, 1, 0)) < 1e-3f);
		}

		[Fact]
		public void PredictionCellMarked()
		{
			Harness.Boot("Parts");
			ThisBall[] cells = Enumerable.Range(1, 8).Select(i => GameObject.Find("Prediction/Ball" + i).GetComponent<ThisBall>()).ToArray();
			Assert.Equal(new[] { "0", "1", "4", "6", "Extra", "Wd", "Nb", "Wkt" }, cells.Select(c => c._ballValLabel.text));
			foreach (int chosen in new[] { 4, 1 })
			{
				// A click marks only that cell; clicking another moves the mark.
				cells[chosen].OnMyClick();
				Host.Frame();
				Assert.Equal(Enumerable.Range(0, 8).Select(i => i == chosen), cells.Select(c => c._selectionImg.activeSelf));
			}
		}

		static Vector3 Forward(Quaternion q)
		{
			// Rotates the unit vector (0, 0, 1) by the unit quaternion q, giving the way the
			// object faces.
			return new Vector3(2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y));
		}

		// Up turns the player to -X, left to -Z, down to +X; a drag of 10 px or less does not turn it.
		[Theory]
		[InlineData(0f, -200f, -1f, 0f)] [InlineData(-200f, 0f, 0f, -1f)] [InlineData(0f, 200f, 1f, 0f)] [InlineData(0f, -8f, 0f, 1f)]
		public void JoystickTurnsPlayer(float dx, float dy, float fx, float fz)
		{
			Harness.Boot("Parts");
			Host.Swipe(480, 320, 480 + dx, 320 + dy);
			UMJDemo_Joystick stick = Part<UMJDemo_Joystick>();
			// The swipe is over before the checks, so touch force is back to 0 while the direction
			// stays: the drag normalized, with screen y flipped, hence -dy.
			Assert.Equal(0f, stick.JSK_TouchForce);
			Assert.True(Vector3.Distance(stick.JSK_Direction, new Vector3(dx, -dy, 0).normalized) < 1e-4f);
			Vector3 facing = Forward(GameObject.Find("Player").transform.rotation);
			Assert.True(Vector3.Distance(facing, new Vector3(fx, 0, fz)) < 1e-3f, facing.ToString());
			// The swipe indicator takes the player's rotation.
			Assert.Equal(GameObject.Find("Player").transform.rotation, GameObject.Find("Swipe_Direction_Indicator").transform.rotation);
		}

		// ---- custom code ----

		// A new start fetches the server's date once.
		[Fact]
		public void ServerDateFetchedAtStart()
		{
			Harness.Boot();
			// The clock fixes the server time, and the date is kept as day/month/year in both the
			// static field and PlayerPrefs.
			App42Server.Clock = () => new DateTime(2026, 12, 14, 10, 30, 0);
			CustomCodeResponse.currentDateFromServer = string.Empty;
			Host.LoadScene("MainMenu");
			Host.Frame();
			Assert.Equal("14/12/2026", CustomCodeResponse.currentDateFromServer);
			Assert.Equal("14/12/2026", PlayerPrefs.GetString("currentDateFromServer"));
		}

		[Fact]
		public void RerunAndUnknownScript()
		{
			Harness.Boot();
			CustomCodeResponse answer = new CustomCodeResponse();
			string date = CustomCodeResponse.currentDateFromServer;
			// An unknown script name records a non-empty exceptionOccur and leaves the stored date
			// alone.
			new CustomCode(GameManager.sp, "NoSuchScript", answer);
			Assert.NotEqual(string.Empty, answer.exceptionOccur);
			Assert.Equal(date, CustomCodeResponse.currentDateFromServer);

			App42Server.Clock = () => new DateTime(2026, 12, 14, 23, 0, 0);
			// The date is taken when the code runs: moving the clock to the next day before
			// RunCustomJavaCode stores the new day.
			CustomCode custom = new CustomCode(GameManager.sp, "Custom", new CustomCodeResponse());
			App42Server.Clock = () => new DateTime(2026, 12, 15, 1, 0, 0);
			custom.RunCustomJavaCode();
			Assert.Equal("15/12/2026", CustomCodeResponse.currentDateFromServer);
		}

		// ---- the coin tool ----

		[Fact]
		public void UpdateRecordsAddsBonusOnEveryPage()
		{
			Harness.Boot();
			string file = Path.Combine(Path.GetTempPath(), "small-parts-" + Guid.NewGuid().ToString("N") + ".json");
			// 117 coin values of 250 as strings, then three odd documents: a non-numeric value, a
			// number instead of a string, and no coins at all.
			string docs = string.Concat(Enumerable.Range(0, 117).Select(i => "{\"doc\":{\"Usename\":\"p" + i + "\",\"coins\":\"250\"}},"));
			docs += "{\"doc\":{\"Usename\":\"bad\",\"coins\":\"lots\"}},{\"doc\":{\"Usename\":\"num\",\"coins\":250}},{\"doc\":{\"Usename\":\"none\"}}";
			File.WriteAllText(file, "{\"storage\":{\"CRICKET\":{\"GlobalLeaderBoard\":[" + docs + "]}}}");
			try
			{
				App42Server.DataFile = file;
				Host.LoadScene("UpdateRecords");
				Host.Frame();
				JsonNode[] saved = JsonNode.Parse(File.ReadAllText(file))["storage"]["CRICKET"]["GlobalLeaderBoard"].AsArray().Select(d => d["doc"]).ToArray();
				// Each 250 becomes 1250, 1000 added, and is flagged isCoinUpdate 1; the
				// non-numeric value and the number both become 1000; the document without coins
				// gets no flag.
				Assert.Equal(117, saved.Count(d => (string)d["coins"] == "1250" && (string)d["isCoinUpdate"] == "1"));
				Assert.Equal("1000", (string)saved.Single(d => (string)d["Usename"] == "bad")["coins"]);
				Assert.Equal("1000", (string)saved.Single(d => (string)d["Usename"] == "num")["coins"]);
				Assert.Null(saved.Single(d => (string)d["Usename"] == "none")["isCoinUpdate"]);

				// A second run leaves the documents already given the bonus alone.
				Host.LoadScene("UpdateRecords");
				Host.Frame();
				saved = JsonNode.Parse(File.ReadAllText(file))["storage"]["CRICKET"]["GlobalLeaderBoard"].AsArray().Select(d => d["doc"]).ToArray();
				// Still 1250, not 2250: flagged documents are skipped.
				Assert.Equal(117, saved.Count(d => (string)d["coins"] == "1250"));
			}
			finally
			{
				// The data file setting and the temporary file are undone even after a failed
				// assertion.
				App42Server.Reset();
				File.Delete(file);
			}
		}

		// ---- downloads, the capturing coroutine, event tracking (a server on 127.0.0.1) ----

		class Answer : XTPLCallBack
		{
			/// <summary>
			/// Set by OnSucess, so the test thread can wait for the answer with a timeout.
			/// </summary>
			public readonly ManualResetEventSlim Got = new ManualResetEventSlim();
			public byte[] Result;
			public int Errors;
			/// <summary>
			/// Starts false and is asserted true after success, so the downloader sets it.
			/// </summary>
			public bool isDone { get; set; }
			public void OnSucess(byte[] result) { Result = result; Got.Set(); }
			/// <summary>
			/// Errors are counted atomically, since the callback may run off the test thread.
			/// </summary>
			public void OnException(Exception e) { Interlocked.Increment(ref Errors); }
		}

		[Fact]
		public void TrackeventReachesLocalTracker()
		{
			using (LocalServer server = new LocalServer())
			{
				Harness.Boot();
				Harness.GM.eventTrackerUrl = server.Prefix + "event_tracker/trackme.php";
				ConstantUserLogin.emailId = "ann@mail.com";
				// Trackevent sends the event, the device id, the login email as user id and the
				// application name as query parameters.
				Harness.GM.Trackevent("MatchStart");
				Assert.Equal("/event_tracker/trackme.php?event=MatchStart&deviceid=standin-device-0001&userid=ann@mail.com&application=Cricket_Unlimited", server.Next());
			}
		}

		// A failed download is fetched again; the answer then reaches its callback. A URL without a
		// scheme gets http://.
		[Fact]
		public void DownloaderRetriesThenAnswers()
		{
			using (LocalServer server = new LocalServer())
			{
				Harness.Boot();
				// One failure: the first request fails and counts one error, the retry succeeds,
				// and the server sees the same path twice.
				server.Failures = 1;
				Answer answer = new Answer();
				Harness.GM.Downloader(server.Prefix.Substring("http://".Length) + "flag.png", answer);
				Assert.False(answer.isDone);
				Assert.True(answer.Got.Wait(10000));
				Assert.Equal("hello /flag.png", Encoding.UTF8.GetString(answer.Result));
				Assert.True(answer.isDone);
				Assert.Equal(1, answer.Errors);
				Assert.Equal(new[] { "/flag.png", "/flag.png" }, new[] { server.Next(), server.Next() });

				// Two downloads at once each answer their own caller.
				Answer first = new Answer(), second = new Answer();
				Harness.GM.Downloader(server.Prefix + "a", first);
				Harness.GM.Downloader(server.Prefix + "b", second);
				Assert.True(first.Got.Wait(10000) && second.Got.Wait(10000));
				Assert.Equal("hello /a", Encoding.UTF8.GetString(first.Result));
				Assert.Equal("hello /b", Encoding.UTF8.GetString(second.Result));

				// A URL that always fails is tried four times, then given up.
				server.Failures = 100;
				Answer lost = new Answer();
				Harness.GM.Downloader(server.Prefix + "gone", lost);
				SpinWait.SpinUntil(() => lost.Errors >= 4, 10000);
				// Half a second more shows no fifth try follows the fourth error.
				Thread.Sleep(500);
				Assert.Equal(4, lost.Errors);

				// An https URL keeps its scheme and reaches its own host.
				TcpListener secure = new TcpListener(IPAddress.Loopback, 0);
				secure.Start();
				Harness.GM.Downloader("https://127.0.0.1:" + ((IPEndPoint)secure.LocalEndpoint).Port + "/x", new Answer());
				Assert.True(secure.AcceptTcpClientAsync().Wait(10000));
				secure.Stop();
			}
		}

		static IEnumerator Fetch(string url)
		{
			yield return new WaitForSeconds(0.1f);
			yield return new WWW(url);
			yield return "never reached";
		}

		/// <summary>
		/// After half a second this either throws or yields 42; the later string shows the first
		/// value of type T is the one kept.
		/// </summary>
		static IEnumerator Compute(bool fail)
		{
			yield return new WaitForSeconds(0.5f);
			if (fail)
				throw new InvalidOperationException("no result");
			yield return "42";
			yield return "never reached";
		}

		[Fact]
		public void StartCoroCapturesTheYieldedValue()
		{
			using (LocalServer server = new LocalServer())
			{
				Harness.Boot();
				Coroutine_torberen<WWW> download = Harness.GM.StartCoro<WWW>(Fetch(server.Prefix + "data"));
				Coroutine_torberen<string> result = Harness.GM.StartCoro<string>(Compute(false));
				Coroutine_torberen<string> failed = Harness.GM.StartCoro<string>(Compute(true));
				// Nothing is captured before the coroutines have run.
				Assert.Null(download.Value);
				Assert.Null(result.Value);
				Host.Wait(1);
				Assert.Equal("hello /data", download.Value.text);
				Assert.Equal("42", result.Value);
				// A failed coroutine's exception is rethrown when Value is read.
				Assert.Equal("no result", Assert.Throws<InvalidOperationException>(() => failed.Value).Message);
			}
		}
	}
}
