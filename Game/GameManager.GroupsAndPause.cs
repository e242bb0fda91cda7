/*
 * Draws the tournament screens and the in-game pause menus with an immediate-mode GUI wrapper.
 * Each method runs on every GUI pass and handles a button click in the same call that draws the
 * button. The tournament path goes from the group table to the team-match setup (overs and bet),
 * then to the ground screen, which saves the match settings, takes the bet and loads the game
 * scene; the back buttons walk this chain in reverse. Shared GameManager fields such as BetIndex,
 * OverIndex and the tournament team indices carry choices from one screen to the next.
 * Tournament_PopUp_Flag blocks most buttons while the popup is drawn.
 */
using System.Collections.Generic;
using UnityEngine;

using Libnitin;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Draws the four-team group standings for the player's group, with the player's team always in
	/// the top-left quadrant, and moves to the team-match screen or back out of the tournament.
	/// </summary>
	private void GroupsPointTable()
	{
		gui.DrawTexture (0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (44, 141, 877, 408, IMAGE_TYPE.TEX_TOURNAMENT_GROUP);
		gui.DrawTexture (251, 60, 445, 27, IMAGE_TYPE.TEX_TOURNAMENT_GROUP_STANDINGS);
		
		// The top strip shows runs, power-ups, coins and level, and is repeated on each tournament
		// screen.
		gui.DrawTexture (498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP); 
		gui.Label (554, 9, 200, 50, "" + Total_Runs, 20, Color.white);
		gui.Label (698, 9, 200, 50, "" + SharedInstance.Total_PowerUp, 20, Color.white);
		// The coin figure already has the current bet subtracted, so it shows the balance after
		// the bet. The coins themselves are only taken later, by BetDeduction on the ground
		// screen.
		gui.Label (695, -2, 250, 50, "" + (Total_Coins-bet_Tournament[BetIndex]), 20, Color.white, TextAnchor.MiddleCenter);
		gui.Label (931, 9, 250, 50, "" + Total_level, 20, Color.white);
		
		// The groups tab sprite is 191 wide and clipped to a 95.5-wide group, so it shows one
		// half: offset 0 for group A, and -95.5 in the other branch for the other half.
		if (isPlayerInGroupA == true)
		{
			gui.BeginGroup (430, 105, 95.5f, 18, "");
				gui.DrawTexture (0, 0, 191, 18, IMAGE_TYPE.TEX_GROUPS);
			gui.EndGroup();

			// Group A holds team indices 4–7. The next two lines swap the player's team into slot
			// 0. For example, with player 6, the array {4,5,6,7} becomes {6,5,6,7}, and
			// "4567".IndexOf("6") = 2 then gives {6,5,4,7}. With player 4 the array is left
			// unchanged. The player's index must be one of 4–7 here, because IndexOf returns -1
			// for any other value.
			int[] teamIndex = new int[] {4, 5, 6, 7};
			teamIndex [0] = TournamentplayerTeamIndex;
			teamIndex ["4567".IndexOf (""+ TournamentplayerTeamIndex)] = 4;
			for (int i = 0; i < 4; i++)
			{
				// The slots map to the quadrants top-left, top-right, bottom-left and
				// bottom-right.
				if (i == 0)
				{
					xPosTeam = 80;
					yPosTeam = 190;
				}
				else if (i == 1)
				{
					xPosTeam = 535;
					yPosTeam = 190;
				}
				else if (i == 2)
				{
					xPosTeam = 80;
					yPosTeam = 398;
				}
				else if (i == 3)
				{
					xPosTeam = 534;
					yPosTeam = 398;
				}
				gui.BeginGroup(xPosTeam, yPosTeam, 291, 31.875f, "");
					// The country-name strip is 255 high with rows of 31.875 (255/8). The group
					// clips one row, and shifting the texture up by teamIndex rows selects that
					// team's name.
					gui.DrawTexture(0, -(31.875f*teamIndex[i]), 291, 255, IMAGE_TYPE.TEX_COUNTRYNAME_INNINGS_LEFT);
				gui.EndGroup();
				// GroupTable rows for group A are numbered by position within the group, so team
				// index 6 reads row 2. Columns 0 and 2 fill the upper pair of labels, and columns
				// 1 and 3 fill the lower pair.
				gui.Label (xPosTeam - 2, yPosTeam + 60, 100, 50, "" + GroupTable [("4567".IndexOf (""+ teamIndex[i])), 0], 24, Color.white);
				gui.Label (xPosTeam + 165, yPosTeam + 60, 100, 50, "" + GroupTable [("4567".IndexOf (""+ teamIndex[i])), 2], 24, Color.white);
				gui.Label (xPosTeam - 2, yPosTeam + 103, 100, 50, "" + GroupTable [("4567".IndexOf (""+ teamIndex[i])), 1], 24, Color.white);
				gui.Label (xPosTeam + 165, yPosTeam + 103, 100, 50, "" + GroupTable [("4567".IndexOf (""+ teamIndex[i])), 3], 24, Color.white);
			}
			
		}
		else
		{
			// Same tab sprite shifted left by half its width, showing its other half.
			gui.BeginGroup (430, 105, 95.5f, 18, "");
				gui.DrawTexture (-95.5f, 0, 191, 18, IMAGE_TYPE.TEX_GROUPS);
			gui.EndGroup();

			// Same swap for group B, whose indices 0–3 are also GroupTable rows directly. No
			// IndexOf lookup is needed when reading the table.
			int[] teamIndex = new int[] {0, 1, 2, 3};
			teamIndex [0] = TournamentplayerTeamIndex;
			teamIndex ["0123".IndexOf (""+ TournamentplayerTeamIndex)] = 0;

			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
					xPosTeam = 80;
					yPosTeam = 190;
				}
				else if (i == 1)
				{
					xPosTeam = 535;
					yPosTeam = 190;
				}
				else if (i == 2)
				{
					xPosTeam = 80;
					yPosTeam = 398;
				}
				else if (i == 3)
				{
					xPosTeam = 534;
					yPosTeam = 398;
				}
				gui.BeginGroup(xPosTeam, yPosTeam, 291, 31.875f, "");
					gui.DrawTexture(0, -(31.875f*teamIndex[i]), 291, 255, IMAGE_TYPE.TEX_COUNTRYNAME_INNINGS_LEFT);
				gui.EndGroup();

				gui.Label (xPosTeam - 2, yPosTeam + 60, 100, 50, "" + GroupTable [teamIndex [i], 0], 24, Color.white);
				gui.Label (xPosTeam + 165, yPosTeam + 60, 100, 50, "" + GroupTable [teamIndex [i], 2], 24, Color.white);
				gui.Label (xPosTeam - 2, yPosTeam + 103, 100, 50, "" + GroupTable [teamIndex [i], 1], 24, Color.white);
				gui.Label (xPosTeam + 165, yPosTeam + 103, 100, 50, "" + GroupTable [teamIndex [i], 3], 24, Color.white);
			}
			
		}

		// The popup is drawn after the table, and the buttons below ignore clicks while it is up.
		if (Tournament_PopUp_Flag == true)
		{
			Tournament_PopUp ();
		}
		
		
		// Clicks are also ignored while a scene is loading, so a second tap cannot start another
		// load.
		if (gui.Button(40, 550, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) 
			&& !Tournament_PopUp_Flag && !Application.isLoadingLevel)
		{
			isPlayingTournament = false;
			BetIndex = 0;
			PlayerPrefs.SetInt("TournamentSelected", 0);
			// If the ShowTournamentTeamSelectScreen pref is still 0, back returns to tournament
			// team selection. Once the ground screen has set it to 1, back leaves for the main
			// menu scene.
			if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0) 
			{
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
			} 
			else 
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
		}
		
		// Continue forces batting-and-bowling mode and copies the tournament pair into the match
		// team fields before the match setup screen reads them.
		if (gui.Button(723, 550, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE) 
			&& !Tournament_PopUp_Flag && !Application.isLoadingLevel)
		{
			isPlayingTournament = true;
			PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
			PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
			PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo (playerTeamIndex);
			OpponentTeam = GetTeamInfo (opponentTeamIndex);
			GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);
		}
	}

	/// <summary>
	/// Shows the tournament fixture and lets the player cycle the overs choice and the bet. From
	/// here the player goes on to the ground screen or back.
	/// </summary>
	private void Tour_Teams_Match()
	{
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(114, 121, 752, 413, IMAGE_TYPE.TEX_TOUR_OVER_BG);
		gui.DrawTexture(121, 29, 62, 62, IMAGE_TYPE.TEX_TOUR_STUMPS);
		
		gui.DrawTexture(498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP); 
		gui.Label (554, 9, 200, 50, "" + Total_Runs , 20, Color.white);
		gui.Label (698, 9, 200, 50, "" + SharedInstance.Total_PowerUp , 20, Color.white);
		gui.Label (695, -2, 250, 50, "" + (Total_Coins-bet_Tournament[BetIndex]), 20, Color.white, TextAnchor.MiddleCenter);
		gui.Label (931, 9, 250, 50, "" + Total_level , 20, Color.white);
		
		// The match-category sprite holds three 342-wide frames in 1026. Rounds before the
		// semi-final always show frame 0.
		if (playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
		{
			gui.BeginGroup (209, 44, 342, 32, "");
			gui.DrawTexture (0, 0, 1026, 32, IMAGE_TYPE.TEX_MATCH_CATEGORY);
			gui.EndGroup();
		}
		else
		{
			gui.BeginGroup (209, 44, 342, 32, "");
			// From the semi-final on, the frame is round index minus 2. For example, round 3
			// shifts the sprite by -342 to show the second frame.
			gui.DrawTexture ((playerTournamentRoundIndex -2) * -342, 0, 1026, 32, IMAGE_TYPE.TEX_MATCH_CATEGORY);
			gui.EndGroup();
		}

		
		gui.BeginGroup(145, 200, 163, 20, "");
			// Name strips of 160 height with 20-high rows hold 8 team names, and the row is chosen
			// by team index.
			gui.DrawTexture(0, -20*TournamentplayerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
		gui.EndGroup();

		gui.BeginGroup(671, 200, 163, 20, "");
			gui.DrawTexture(0, -20*TournamentOppenentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
		gui.EndGroup();
		
		
		gui.BeginGroup(422, 292, 123, 25, "");
		// The overs sprite has 5 rows of 25. OverIndex wraps from 0 to 4 on the left arrow and
		// from 4 to 0 on the right arrow.
		gui.DrawTexture(0, -25*OverIndex, 123, 125, IMAGE_TYPE.TEX_OVERS);
		gui.EndGroup();
		
		
		if (gui.Button(305, 264, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE) 
			&& !Tournament_PopUp_Flag)
		{
			if (OverIndex == 0)
				OverIndex = 4;
			else
				OverIndex--;
		}
		
		if (gui.Button(555, 264, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE) 
			&& !Tournament_PopUp_Flag)
		{
			if (OverIndex == 4)
				OverIndex = 0;
			else
				OverIndex++;
		}
		
		gui.BeginGroup(437, 375, 80, 24, "");
			gui.DrawTexture(0, -24*BetIndex, 80, 240, IMAGE_TYPE.TEX_BETAMOUNT_TOURNAMENT);
		gui.EndGroup();
		// Limits above 9999 have five or more digits, so the label starts further left.
		if (BetLimit_Tournament[BetIndex] > 9999) {
			gui.Label(436, 452, 500, 30, "" + BetLimit_Tournament[BetIndex], 30, Color.white);
		} else {
			gui.Label(450, 452, 500, 30, "" + BetLimit_Tournament[BetIndex], 30, Color.white);
		}
		
		// Bet plus only acts when a next bet exists and Total_Coins covers it. The bet-amount
		// sprite has 10 rows of 24, which matches indices 0–9.
		if (gui.Button(566, 350, 73, 73, IMAGE_TYPE.BTN_BETPLUS_NORMAL, IMAGE_TYPE.BTN_BETPLUS_ACTIVE) 
			&& !Tournament_PopUp_Flag && (BetIndex +1) < bet_Tournament.Length && Total_Coins >= bet_Tournament[BetIndex+1])
		{
			if (BetIndex == 9)
				BetIndex = 0;
			else
				BetIndex++;
		}
		
		// Bet minus only acts above index 0.
		if (gui.Button(305, 353, 73, 73, IMAGE_TYPE.BTN_BETMINUS_NORMAL, IMAGE_TYPE.BTN_BETMINUS_ACTIVE) 
			&& !Tournament_PopUp_Flag && BetIndex != 0)
		{
			if (BetIndex == 0)
				BetIndex = 9;
			else
				BetIndex--;
		}
		
		// Back returns to the group table before the semi-final, because only group rounds have
		// one. Later rounds go to the main menu scene.
		if (!Tournament_PopUp_Flag && gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)
			 && !Application.isLoadingLevel)
		{
			setTournamentParameters ();
			if (GameManager.SharedInstance.playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
		}
		
		// Unlike the back button, continue does not check for a scene load in progress.
		if (!Tournament_PopUp_Flag && gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
			PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
			PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo (playerTeamIndex);
			OpponentTeam = GetTeamInfo (opponentTeamIndex);
			setTournamentParameters();
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
		}
		
		if (Tournament_PopUp_Flag == true)
		{
			Tournament_PopUp ();
		}
	}

	/// <summary>
	/// Shows the tournament ground for TourGroundIndex. On continue, commits every match choice and
	/// starts the match.
	/// </summary>
	private void OtherSelectionTour()
	{
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);

		gui.DrawTexture (139, 70, 358, 32, IMAGE_TYPE.TEX_GROUNDOPTIONS);

		gui.DrawTexture (107, 131,759,386, IMAGE_TYPE.TEX_GROUNDOPTIONS_SCREEN);

		// The ground image and ground name are chosen by adding TourGroundIndex to the first enum
		// value. This relies on the ground textures being consecutive IMAGE_TYPE values.
		gui.DrawTexture (138, 200, 689, 215, IMAGE_TYPE.TEX_GROUND_1 + TourGroundIndex);
	
		gui.DrawTexture (333, 440, 284, 30, IMAGE_TYPE.TEX_GROUND_NAME_1 + TourGroundIndex);
		
		gui.DrawTexture(498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP); 
		gui.Label (554, 9, 200, 50, "" + Total_Runs, 20, Color.white);
		gui.Label (698, 9, 200, 50, "" + SharedInstance.Total_PowerUp, 20, Color.white);
		gui.Label (695, -2, 250, 50, "" + (Total_Coins-bet_Tournament[BetIndex]), 20, Color.white,TextAnchor.MiddleCenter );
		gui.Label (931, 9, 250, 50, "" + Total_level, 20, Color.white);
		
		
		// Back returns to the match setup without changing OverIndex or BetIndex.
		if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
		{

			setTournamentParameters ();
			
			GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);
		}
		
		if (gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{			
			// The saved overs and OverLimit both come from the same OverIndex chosen on the
			// previous screen.
			PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs [OverIndex]);
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			// Setting this pref makes a later back press on the group table go to the main menu
			// instead of team selection.
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
			PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
			PlayerPrefs.SetInt(DataPrefix + "BetValue", bet_Tournament[BetIndex]);
			// The stake is stored as BetValue before BetDeduction runs, and the player's view of
			// coins already assumed it.
			BetDeduction ();
			isShowPowerTip = true;
			Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel("InGame");
		}
		
	}


	/// <summary>
	/// Smaller pause panel for fun mode. Each active button first stops TapControl's coroutines and
	/// clears checkTap, then changes state.
	/// </summary>
	private void FunModePause()
	{
		gui.DrawTexture(100, 124, 759, 393, IMAGE_TYPE.TEX_PAUSE_FUN_BG);
		
		if (gui.Button(680, 265, 70, 69, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE))
		{
			TapControl.SharedInstance.StopAllCoroutines();
			TapControl.SharedInstance.checkTap = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
		if (isActiveLeaderBoard && gui.Button (190, 265, 84, 85, IMAGE_TYPE.BTN_LEADERBOARD_NORMAL, IMAGE_TYPE.BTN_LEADERBOARD_ACTIVE))
		{
			TapControl.SharedInstance.StopAllCoroutines();
			TapControl.SharedInstance.checkTap = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.LEADERBOARD);
		}
		if (gui.Button(358, 174, 240, 68, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE))
		{
			TapControl.SharedInstance.StopAllCoroutines();
			TapControl.SharedInstance.checkTap = false;
			setTimeScale(1);
			MySound.SharedInstance.ResumeSound();
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC,InGamecontroller.SharedInstance.transform,true);
		}
		// The help button is drawn while GUI.enabled is false. It is re-enabled immediately so
		// that later controls stay active.
		GUI.enabled = false;
		if (gui.Button(358, 261, 240, 68, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE))
		{
			TapControl.SharedInstance.StopAllCoroutines();
			TapControl.SharedInstance.checkTap = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			helpCount = 3;
		}
		GUI.enabled = true;

		if (gui.Button(358, 348, 240, 68, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE))
		{
			TapControl.SharedInstance.StopAllCoroutines();
			TapControl.SharedInstance.checkTap = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
		}
	}

	/// <summary>
	/// Sets Unity's Time.timeScale and mirrors it in TimeScale. The call is skipped entirely when
	/// there is no InGamecontroller or when isLaftShot is set.
	/// </summary>
	public void setTimeScale(float Value)
	{
		if(InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isLaftShot == false)
		{
			Time.timeScale = Value;
			TimeScale = Value;
		}
	}
	/// <summary>
	/// Draws the pause overlay. Fun mode uses FunModePause. Otherwise it draws a panel whose title
	/// and buttons depend on whether an IPL tournament, a weekly tournament or a normal match is
	/// running.
	/// </summary>
	private void PauseMenu() {
		// Time and sound are paused on every pass while this menu is shown.
		setTimeScale (0);
		MySound.SharedInstance.PauseSound ();
		if (SharedInstance.isFunMode == true)
		{
			FunModePause();
		}
		else
		{
			gui.DrawTexture (74, 48, 814, 558, IMAGE_TYPE.TEXT_HITPLAY_BG);
			
			gui.DrawTexture (882, 48, 60, 71, IMAGE_TYPE.TEX_BLACKBG_CLOSE);
			
			if (isPlayingIPL == true)
			{
				gui.Label (255, 110, 900, 200, "T20 Tournament", 60, myOrangeColor);
				gui.Label (367, 202, 320, 300, "PAUSED", 60, Color.white);
			}
			else if (isPlayingWeekly_Tournament == true)
			{
				gui.Label (320, 100, 900, 200, "Weekly Tournament", 50, myOrangeColor);
				gui.Label (367, 202, 320, 300, "PAUSED", 60, Color.white);
			}
			else
			{
				GetTeamDetails ();
				
				gui.Label (122, 138, 200, 200, "YOUR TEAM", 22, myGrayColor);
				
				gui.BeginGroup (123, 173, 262, 20, "");
				gui.DrawTexture (0, -20*playerTeamIndex, 262, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
				gui.EndGroup();
				
				gui.Label (425, 134, 200, 200, "V.S", 50, myOrangeColor);
				gui.Label (367, 203, 300, 300, "PAUSED", 60, Color.white);
				
				gui.Label (668, 138, 200, 200, "OPPONENT TEAM", 22, myGrayColor);
				
				gui.BeginGroup (575, 173, 262, 20, "");
				gui.DrawTexture (0, -20*opponentTeamIndex, 262, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
				gui.EndGroup();
			}
					
			// An invisible 110x85 area around the close icon also resumes play, which gives a
			// larger tap target.
			if (gui.Button(855, 40, 110, 85, "", GUIStyle.none) || gui.Button(892, 65, 32, 32, IMAGE_TYPE.BTN_NORMAL_HITPLAY_CLOSE_SYMBOL, IMAGE_TYPE.BTN_ACTIVE_HITPLAY_CLOSE_SYMBOL))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				setTimeScale (1);
                TimeAPI();
                // Sound is resumed only when the soundON pref is 0.
                if (PlayerPrefs.GetInt ("soundON") == 0) {
					MySound.SharedInstance.ResumeSound ();
				}
				GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
				MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC,InGamecontroller.SharedInstance.transform,true);
				scrollPosition_leaderboard = new Vector2(0, 0);
			}
			
			// In either tournament the leaderboard button takes the lower-left slot, which the
			// achievements button uses in normal matches.
			int leaderboardX, leaderboardY;
			if (isPlayingIPL == true || isPlayingWeekly_Tournament == true)
			{
				leaderboardX = 175;
				leaderboardY = 446;
			}
			else
			{
				leaderboardX = 505;
				leaderboardY = 264;
			}
			if (gui.Button(leaderboardX, leaderboardY, 240, 68,IMAGE_TYPE.BTN_PAUSE_LEADERBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_LEADERBOARD_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
			
				// IPL shows the T20 leaderboard and posts IPL data. Weekly tournaments reset the
				// reward-loading flags and the list, show the loader and fetch rewards. Normal
				// matches open the leaderboard only when it is active.
				if (isPlayingIPL == true)
				{
					isonce =  false;
					StartCoroutine ( WaitForT20_LeaderBoardLoad());
					GameStates.SetCurrent_State_TO(GAME_STATE.T20_LEADERBOARD);
					SharedInstance.PostIPLDataToServer();
				}
				else if (isPlayingWeekly_Tournament == true)
				{
					CallCustomCode.customCode.CallTime();
					SaveRewardDataToServer();

					scrollPosition_leaderboard = new Vector2(0, 0);

					LoadReward.IsRewardPicLoad = false;
					LoadReward.IsRewardListLoad = false;
					
					GameStates.SetCurrent_State_TO(GAME_STATE.REWARDHALL);
					
					if (IGameLoading._loadingmanager!=null) {
						IGameLoading._loadingmanager.SetLoader (true);
					}
					
					GetRewardDatafromServer();
					
					RewardAPI.RewardList = new List<IReward>();
					InitRewardApi();
				}
				else if ( isActiveLeaderBoard )
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.LEADERBOARD);
				}
			}
			GUI.enabled = false;
			if (gui.Button(505, 356, 240, 68,IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			}
			
			GUI.enabled = true;
			
			if (gui.Button(175, 356, 240, 68, IMAGE_TYPE.BTN_PAUSE_STORE_NORMAL, IMAGE_TYPE.BTN_PAUSE_STORE_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
			}
			
			// The device back key also triggers this button. The flag is cleared so that one press
			// acts once.
			if (gui.Button(505, 446, 240, 68, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE) || gui.isBackKeyPressed)
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				gui.isBackKeyPressed = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
			}
			
			// Tournaments return here. This skips the scoreboard and achievements buttons, and
			// also the settings button below, which is therefore only reached in fun mode and
			// normal matches.
			if (isPlayingWeekly_Tournament == true || isPlayingIPL == true)
			{
				return ;
			}
			
			if (gui.Button(175, 264, 240, 68, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
			}
			
			if (gui.Button(175, 446, 240, 68, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_ACTIVE))
			{
				TapControl.SharedInstance.StopAllCoroutines();
				TapControl.SharedInstance.checkTap = false;
				Achievement_Batting_Tab = true;
				GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
			}
		}

		// Settings uses an invisible hit area or the gear icon, and is ignored during an umpire
		// decision.
		if ((gui.Button(65, 35, 95, 82, "", GUIStyle.none) || gui.Button(91, 55, 41, 41, IMAGE_TYPE.BTN_SETTING_INGAME_NORMAL, IMAGE_TYPE.BTN_SETTING_INGAME_ACTIVE))
			&& InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION)
		{	
			// It opens only while the pitch is shown or in fun mode. It keeps time stopped and
			// flags the in-game settings as open.
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH || SharedInstance.isFunMode == true)
			{	
				SharedInstance.setTimeScale(0);
				GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);	
				InGamecontroller.SharedInstance.isInGameSettingON = true;
			}
		}
	}
}
