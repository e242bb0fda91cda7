/*
 * Drives the match modes through the harness. The quick match and tournament flows tap buttons on
 * the running menus, then check the GameStates state, the active scene and the PlayerPrefs keys
 * handed to InGame. The fixture, payout, coin tier, unlock price and objective tests skip the
 * screens: they set GameManager or InGamecontroller fields directly and call one method. Press,
 * Menu and LevelList build the starting screen each flow needs.
 */
using UnityEngine;
using Xunit;
using static Tests.Harness;

namespace Tests
{
	/// <summary>
	/// Quick match, tournament and quick challenges and the rules under them.
	/// </summary>
	public class MatchesTests
	{
		// A tap whose screen change is drawn on the next frame.
		static void Press(string button)
		{
			Tap(button);
			// State checks right after a tap need no frame, but text checks with Shows do, which
			// is why CoinTiers calls Tap alone.
			Host.Frame();
		}

		static void Menu(int coins)
		{
			Boot();
			Go(GAME_STATE.MAIN_MENU);
			GM.Total_Coins = coins;
		}

		// A league's level list (as its carousel left it) with level `level` picked.
		static void LevelList(int league, int level, int coins)
		{
			Menu(coins);
			GM.LeagueSelectedNo = league;
			Go(league == 1 ? GAME_STATE.SUB_CHALLANGES_ONE : GAME_STATE.SUB_CHALLANGES_TWO);
			// Both lists get the level whichever league is open, so the one shown starts on it.
			foreach (string list in new[] { "SubChallanges1", "SubChallanges2" })
				GameObject.Find(list).GetComponent<SwipeScrollableObjects>().swipeCtrl.currentValue = level;
			// The frame lets the list take up currentValue before a test taps Play.
			Host.Frame();
		}

		[Fact]
		public void QuickMatch_CoinGate_ThenTeamsStartTheMatch()
		{
			// 99 coins is one short of the quick match gate; 100 passes.
			Menu(99);
			Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Equal(GAME_STATE.INSUFFICIENT_POPUP, GameStates.currentState);

			Go(GAME_STATE.MAIN_MENU);
			GM.Total_Coins = 100;
			Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
			Assert.True(Shows("KKR") && Shows("RAJ"));
			// The assertions on the team indexes show the player's side at 2 (CHE) and the
			// opponent at 1 (RAJ), so one step right from KKR skips index 1.
			Press("BTN_BLACK_RIGHTARROW_NORMAL");
			Assert.True(Shows("CHE"));  // the opponent's RAJ is stepped over
			Press("BTN_CONTINUE_NORMAL");

			Assert.Equal("InGame", Host.ActiveScene);
			// Quick match settings reach InGame through PlayerPrefs keys with the Q prefix:
			// batting only, two overs.
			Assert.Equal(2, PlayerPrefs.GetInt("QplayerTeamIndex"));
			Assert.Equal(1, PlayerPrefs.GetInt("QopponentTeamIndex"));
			Assert.Equal(1, PlayerPrefs.GetInt("QisBattingOnly"));
			Assert.Equal(2, PlayerPrefs.GetInt("QTotalOversToPlay"));
		}

		[Fact]
		public void Tournament_GroupTableBetAndGround_TakesStake_LocksJump()
		{
			Menu(5000);
			Go(GAME_STATE.SELECT_TEAM_TOUR);
			// The league buttons of the quick challenge list are not drawn on the tournament team
			// screen.
			Assert.False(Shows("LEAGUE 1"));
			Press("BTN_BLACK_RIGHTARROW_NORMAL");
			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
			Assert.Equal(1, PlayerPrefs.GetInt("TournamentSelected"));
			Assert.Equal(0, GM.TournamentOppenentTeamIndex);  // RAJ's first group game: KKR

			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
			// One press of plus sets the bet to 200, as TBetValue shows, and the stake leaves the
			// coins when the match starts: 5000 - 200 = 4800.
			Press("BTN_BETPLUS_NORMAL");
			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.OTHER_SELECTIONTOUR, GameStates.currentState);
			// A jump unlocked on the last screen before the match is used up once the match
			// starts, as the assertion on isUnLock shows.
			Store.SharedInstance.UnLock(STORE.JUMP_TO_SEMIFINAL);
			Press("BTN_CONTINUE_NORMAL");

			Assert.Equal("InGame", Host.ActiveScene);
			Assert.Equal(4800, GM.Total_Coins);
			Assert.Equal(4800, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(200, PlayerPrefs.GetInt("TBetValue"));
			Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));

			// Starting the match over from the resume popups goes back to the tournament's points table.
			Go(GAME_STATE.GAMEDATASAVE_POPUP);
			Go(GAME_STATE.SURE_QUIT_POPUP);
			Press("BTN_YES_NORMAL");
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		}

		[Fact]
		public void JumpPowerUp_StartsTheTournamentAtTheSemiFinal()
		{
			Menu(5000);
			// Owning the jump before the team screen sends Continue past the points table straight
			// to the match screen, at round index 3, the semi-final.
			Store.SharedInstance.UnLock(STORE.JUMP_TO_SEMIFINAL);
			Go(GAME_STATE.SELECT_TEAM_TOUR);
			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
			Assert.Equal(3, GM.playerTournamentRoundIndex);
			Assert.True(GM.Group_A.Contains(GM.TEAMS[GM.TournamentOppenentTeamIndex]));  // KKR meets group A
		}

		[Fact]
		public void TournamentPopUp_HoldsTheTableUntilOk()
		{
			Menu(5000);
			// Round 1 with one win gives the popup text below, and Tournament_PopUp_Flag makes the
			// points table show it.
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 1);
			PlayerPrefs.SetInt("playerTournamentWinCount", 1);
			GM.setTournamentParameters();
			GM.Tournament_PopUp_Flag = true;
			Go(GAME_STATE.GROUP_POINTS_TABLE);
			Assert.True(Shows("Matches Won : 1 / 1\n\nNext : Group Match 2"));
			// Continue does nothing while the popup is up; only OK clears it.
			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
			Press("BTN_OK_NORMAL");
			Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		}

		[Fact]
		public void Fixtures_GroupGamesSemiFinalFinal_ThenReset()
		{
			Boot();
			// Team index 1 plays RAJ's fixtures, a string of its three group opponents separated
			// by #.
			GM.TournamentplayerTeamIndex = 1;
			string[] fixtures = GM.Matches["RAJ"].Split('#');
			// Rounds 0 to 2 are the group games: the opponent is that round's fixture, the ground
			// index equals the round, and no semi-final draw exists yet (-1).
			for (int round = 0; round < 3; round++)
			{
				PlayerPrefs.SetInt("playerTournamentRoundIndex", round);
				GM.setTournamentParameters();
				Assert.Equal(GM.TEAMS.IndexOf(fixtures[round]), GM.TournamentOppenentTeamIndex);
				Assert.Equal(round, GM.TourGroundIndex);
				Assert.Equal(-1, PlayerPrefs.GetInt("SemiFinalTeamIndex"));
			}
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 3);
			GM.setTournamentParameters();
			// Round 3 draws a semi-final opponent from Group_A and stores its position there; a
			// second call keeps the stored draw instead of drawing again.
			int semi = PlayerPrefs.GetInt("SemiFinalTeamIndex");
			int opponent = GM.TournamentOppenentTeamIndex;
			Assert.Equal(GM.TEAMS.IndexOf(GM.Group_A[semi]), opponent);
			GM.setTournamentParameters();
			Assert.Equal(opponent, GM.TournamentOppenentTeamIndex);  // the draw is kept

			PlayerPrefs.SetInt("playerTournamentRoundIndex", 4);
			GM.setTournamentParameters();
			// Round 4 draws the final from the other half of Group_A: a semi index at or below 1
			// means a final index above 1, and the other way round.
			Assert.NotEqual(semi <= 1, PlayerPrefs.GetInt("FinalTeamIndex") <= 1);

			// Round 5, past the final, resets the tournament: round back to 0, the semi draw to
			// -1, and the group table to zero in memory and in PlayerPrefs under GroupTable plus
			// row and column. The 6 written here shows a stored value is cleared.
			GM.GroupTable[0, 3] = 6;
			GM.saveGroupTable();
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 5);
			GM.setTournamentParameters();
			Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
			Assert.Equal(-1, PlayerPrefs.GetInt("SemiFinalTeamIndex"));
			Assert.Equal(0, PlayerPrefs.GetInt("GroupTable03"));
			Assert.Equal(0, GM.GroupTable[0, 3]);
		}

		[Theory]
		[InlineData(0, 0)]
		[InlineData(1, 0)]
		[InlineData(2, 2)]
		[InlineData(3, 2)]
		public void KnockoutDraws_SemiFinalGround_FinalFromTheOtherHalf(int semi, int ground)
		{
			Boot();
			PlayerPrefs.SetInt("SemiFinalTeamIndex", semi);
			// FinalTeamIndex -1 means no final drawn yet, so round 4 draws one.
			PlayerPrefs.SetInt("FinalTeamIndex", -1);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 3);
			// Semi-final ground by drawn team: indices 0 and 1 play at ground 0, 2 and 3 at ground
			// 2; in these cases the final is at ground 1.
			GM.setTournamentParameters();
			Assert.Equal(ground, GM.TourGroundIndex);
			Assert.Equal(GM.TEAMS.IndexOf(GM.Group_A[semi]), GM.TournamentOppenentTeamIndex);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 4);
			GM.setTournamentParameters();
			Assert.Equal(1, GM.TourGroundIndex);
			Assert.Equal(semi > 1, PlayerPrefs.GetInt("FinalTeamIndex") <= 1);
		}

		[Theory]
		[InlineData(true, true, false, true, 0, 1500)]   // a draw returns the stake
		[InlineData(true, false, true, true, 4, 3240)]   // the final: twice the stake, runs x4, 1000
		[InlineData(true, false, true, true, 1, 2240)]
		[InlineData(true, false, true, false, 1, 2360)]  // won bowling: the unscored margin x4
		[InlineData(true, false, false, true, 1, 1000)]  // lost
		[InlineData(false, false, true, true, 4, 2240)]  // a quick match has no final bonus
		public void Payout_GetBatCoins(bool tournament, bool draw, bool win, bool batting, int round, int coins)
		{
			Boot();
			// The bet key is the prefix plus BetValue, so the same 500 stake is read as TBetValue
			// or QBetValue.
			GM.DataPrefix = tournament ? "T" : "Q";
			PlayerPrefs.SetInt(GM.DataPrefix + "BetValue", 500);
			GM.isPlayingTournament = tournament;
			GM.isMatchDraw = draw;
			GM.isPlayerTeamWin = win;
			GM.isPlayerBatting = batting;
			GM.playerTournamentRoundIndex = round;
			// With Bat1 owned each run pays 4 coins: batting, the 60 runs give 240, so a win is
			// 1000 + 1000 + 240 = 2240; bowling, the 90 runs short of the 150 target give 360,
			// hence 2360. The final adds 1000 more: 3240.
			GM.Bat1 = "true";
			GM.CurrentMatchRuns = 60;
			GM.TargetRuns = 150;
			GM.Total_Coins = 1000;
			GM.GetBatCoins();
			Assert.Equal(coins, GM.Total_Coins);
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
		}

		[Fact]
		public void QuickChallenge_LevelList_CoinGateAndFee()
		{
			// 499 is one short of the 500 play fee of league 1's first level.
			Menu(499);
			Press("BTN_QUICKCHALLENGE_NORMAL");
			Press("LEAGUE 1");
			Assert.Equal(GAME_STATE.SUB_CHALLANGES_ONE, GameStates.currentState);
			// The list opens on level 2, locked; an 80-pixel drag right moves back to level 1,
			// which is open and shows its stars strip.
			Assert.True(Shows("League 1 2") && Shows("TEXT_QUICKCHALLENGE_LOCK_STRIP"));
			Host.Swipe(400, 300, 480, 300);
			Host.Frame();
			Assert.True(Shows("League 1 1") && Shows("TEXT_QUICKCHALLENGE_STAR_STRIP"));
			Press("BTN_PLAY_NORMAL");
			// Too few coins lead to the complete-previous popup state, drawn with the
			// insufficient-coins text.
			Assert.Equal(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES, GameStates.currentState);
			Assert.True(Shows("  Insufficient coins !\n\nBuy or Win more Coins ! "));
			Press("BTN_OK_NORMAL");

			GM.Total_Coins = 500;
			Go(GAME_STATE.SUB_CHALLANGES_ONE);
			Press("BTN_PLAY_NORMAL");
			Assert.Equal("InGame", Host.ActiveScene);
			// 500 - 500 fee leaves 0, and the challenge is set up batting only.
			Assert.Equal(0, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(1, PlayerPrefs.GetInt("QCisBattingOnly"));
		}

		[Theory]
		[InlineData(2, 500, true, 0)]
		[InlineData(5, 999, true, 999)]
		[InlineData(8, 1000, true, 0)]
		[InlineData(9, 2499, true, 2499)]
		[InlineData(14, 2500, true, 0)]
		[InlineData(14, 5000, false, 5000)]  // locked
		public void CoinTiers_CheckCoinsForQuickChallenges(int level, int coins, bool unlocked, int left)
		{
			LevelList(2, level, coins);
			// The unlock key names the level one-based, so level index 2 is League 2 3.
			PlayerPrefs.SetInt("League 2 " + (level + 1), unlocked ? 1 : 0);
			Tap("BTN_PLAY_NORMAL");
			// Fees by tier: index 2 takes 500, index 8 takes 1000, index 14 takes 2500. 999 at
			// index 5 and 2499 at index 9 fall short, and a locked level opens the popup whatever
			// the coins; either way nothing is taken.
			Assert.Equal(left == 0 ? GAME_STATE.QUICK_CHALLANGES_LOAD : GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES, GameStates.currentState);
			Assert.Equal(left, GM.Total_Coins);
		}

		[Fact]
		public void PayToUnlock_ThenTheChallengeLoads()
		{
			Menu(2500);
			Press("BTN_QUICKCHALLENGE_NORMAL");
			Press("LEAGUE 2");
			Host.Swipe(800, 300, 526, 300);  // four levels on: level 6
			Host.Frame();
			Assert.True(Shows("League 2 6"));
			Press("BTN_PLAY_NORMAL");
			// Level 6 of league 2 costs 2000 to unlock; Yes pays it, the level's key becomes 1 and
			// the challenge loads with 2500 - 2000 = 500 left.
			Assert.True(Shows("2000"));
			Press("BTN_YES_NORMAL");
			Assert.Equal("InGame", Host.ActiveScene);
			Assert.Equal(500, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(1, PlayerPrefs.GetInt("League 2 6"));
		}

		[Theory]
		[InlineData(1, 1000, "1000", 0)]
		[InlineData(8, 2000, "2000", 0)]
		[InlineData(9, 5000, "5000", 0)]
		[InlineData(9, 4999, "5000", 4999)]  // too few: the popup, and nothing bought
		public void UnlockPrices_CompletePreviousQuickChallenge(int level, int coins, string price, int left)
		{
			LevelList(1, level, coins);
			Press("BTN_PLAY_NORMAL");
			// Unlock prices rise with the level: index 1 costs 1000, 8 costs 2000, 9 costs 5000.
			Assert.True(Shows(price));
			Tap("BTN_YES_NORMAL");
			Assert.Equal(left, PlayerPrefs.GetInt("Initial_coin"));
			// Only a paid unlock sets the next level's key, one-based as in the level list.
			Assert.Equal(left == 0 ? 1 : 0, PlayerPrefs.GetInt("League 1 " + (level + 1)));
			Assert.Equal(left == 0, GameStates.currentState == GAME_STATE.QUICK_CHALLANGES_LOAD);
		}

		[Theory]
		[InlineData(0, 0)]
		[InlineData(2, 2)]
		[InlineData(3, 3)]
		[InlineData(4, 0)]
		public void StarTiers_TheLevelListShowsTheStoredStars(int stored, int shown)
		{
			LevelList(1, 0, 0);
			// SC_First_StarCount1 holds the stars of league 1's first level; stored values above 3
			// are drawn as 0, as the 4 case shows.
			PlayerPrefs.SetInt("SC_First_StarCount1", stored);
			Host.Frame();
			Assert.True(Shows("Stars : " + shown + " / 3"));
		}

		[Fact]
		public void ObjectivesMet_ThenTheReward()
		{
			Boot("InGame");
			InGamecontroller game = InGamecontroller.SharedInstance;
			// currentSelectedOption picks the level index the objectives are judged against; 4 is
			// the fifth level.
			SwipeScrollableObjects.currentSelectedOption = 4;
			game.CurrentMatchRuns = 50;
			game.NoOfOversDone = 3;
			game.SixHatrickCount = 1;
			game.MatchPartnerShip = 49;
			game.isChallengesAchieved_1();
			Assert.True(game.primaryObj && game.secondaryObj1 && !game.secondaryObj2);

			// A run sequence of 1, 1, 2 is not all singles, so isOneRun stays false.
			game.RunsSequenceList.AddRange(new object[] { 1, 1, 2 });
			game.CheckPerBallRuns();
			Assert.False(game.isOneRun);

			// SC1_Five_StarCounter is the star count of level index 4, the one selected above.
			game.SC1_Five_StarCounter = 2;
			game.ballsRemaining = 6;
			GM.Total_Coins = 0;
			GM.Quick_Challenge_CoinsEarned();
			Assert.Equal(1050, PlayerPrefs.GetInt("Initial_coin"));  // two stars 1000, 5 balls left 50
			// Of the 1050, the primary objective accounts for 500 and the unmet second secondary
			// objective for nothing.
			Assert.Equal(500, GM.primaryCoins);
			Assert.Equal(0, GM.secondary2Coins);

			// Mode two, level 13: three of the first four batsmen on 25 each.
			SwipeScrollableObjects.currentSelectedOption = 13;
			// List order is batting order; the empty third player scores 0, so three of the first
			// four reach 25.
			GM.PlayerTeam = new System.Collections.Generic.List<Player_Details> { new Player_Details { BatsmanRuns = 25 }, new Player_Details { BatsmanRuns = 25 }, new Player_Details(), new Player_Details { BatsmanRuns = 25 } };
			game.secondaryObj1 = false;
			game.isChallengesAchieved_2();
			Assert.True(game.secondaryObj1);
		}

		[Theory]
		[InlineData(1, 0, 30, 18, true)]
		[InlineData(1, 0, 29, 18, false)]
		[InlineData(1, 0, 30, 19, false)]  // past the 18th ball
		[InlineData(1, 14, 75, 12, true)]
		[InlineData(2, 0, 35, 18, true)]
		[InlineData(2, 0, 34, 18, false)]
		[InlineData(2, 14, 78, 6, true)]
		[InlineData(2, 12, 74, 6, false)]
		public void ObjectiveThresholds_PrimaryRunsWithin18Balls(int mode, int level, int runs, int balls, bool met)
		{
			Boot("InGame");
			InGamecontroller game = InGamecontroller.SharedInstance;
			SwipeScrollableObjects.currentSelectedOption = level;
			game.CurrentMatchRuns = runs;
			// The ball count splits into completed overs and good balls of the current over: 19
			// balls are 3 overs and 1 ball, one past the limit.
			game.NoOfOversDone = balls / 6;
			game.goodBallCnt = balls % 6;
			// Batsman and runner share one new Player_Details, so both objects exist when the
			// checks run.
			BatsmanScript.SharedInstance.BatsmanObject = BatsmanScript.SharedInstance.RunnerObject = new Player_Details();
			// Level 0 needs 30 runs in mode 1 and 35 in mode 2; later levels ask more runs in
			// fewer balls, as the 75 in 12 and 78 in 6 cases show.
			if (mode == 1)
				game.isChallengesAchieved_1();
			else
				game.isChallengesAchieved_2();
			Assert.Equal(met, game.primaryObj);
		}

		[Theory]
		[InlineData(0, 1, 250)]
		[InlineData(2, 3, 750)]
		[InlineData(4, 2, 1000)]
		[InlineData(10, 3, 3000)]
		[InlineData(14, 1, 1000)]
		[InlineData(0, 0, 0)]
		public void StarRewardTiers_QuickChallengeCoinsEarned(int level, int stars, int coins)
		{
			Boot("InGame");
			InGamecontroller game = InGamecontroller.SharedInstance;
			// Each level has its own star counter field, named by its number spelled out as it
			// stands, so the test sets it by reflection.
			string[] names = { "First", "Second", "Third", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Tweleve", "Thirteen", "Fourteen", "Fifteen" };
			typeof(InGamecontroller).GetField("SC1_" + names[level] + "_StarCounter").SetValue(game, stars);
			SwipeScrollableObjects.currentSelectedOption = level;
			// One ball remaining adds no ball bonus, so the total is the star reward alone.
			game.ballsRemaining = 1;
			GM.Total_Coins = 0;
			GM.Quick_Challenge_CoinsEarned();
			// Per star, levels 0 and 2 pay 250, level 4 pays 500, and levels 10 and 14 pay 1000;
			// no stars pay nothing.
			Assert.Equal(coins, GM.Total_Coins);
		}
	}
}
