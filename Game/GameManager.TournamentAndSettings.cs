/*
 * Handles the game manager's tournament flow, its settings screen and its match bookkeeping. Team
 * rosters are built from '#'-separated strings stored per team. The tournament flow reads the
 * current round from PlayerPrefs, picks the opponent and the ground, and writes them back under
 * fixed keys for later screens to read. settings() is drawn on every GUI pass and edits working
 * counters, which are written to PlayerPrefs only when Save is pressed; Cancel reloads them from
 * PlayerPrefs. Update drives a horizontal slide value and a Return-key quick-match shortcut, and
 * the coin and run methods apply match results to Total_Coins, Total_Runs and StarCount.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public partial class GameManager : MonoBehaviour
{
    
    /// <summary>
    /// Builds one Player_Details per roster entry for the team at TEAMS[TeamIndex]. The four
    /// dictionaries hold parallel '#'-separated strings, so entry i of each list describes the same
    /// player, and the name list sets the player count.
    /// </summary>
    List<Player_Details> GetTeamInfo(int TeamIndex)
    {
        List<Player_Details> MyTeam = new List<Player_Details>();      
        // TEAMS holds objects, so each entry is cast to string before it is used as a dictionary
        // key. All four lookups use the same key.
        string[] NameList = Team[(string)TEAMS[TeamIndex]].Split('#');
        string[] BatsmanTypeList = BatsMan_Type[(string)TEAMS[TeamIndex]].Split('#');
        string[] BowlerBowlingTypeList = Bowler_Bowling_Type[(string)TEAMS[TeamIndex]].Split('#');
        string[] BowlerHandTypeList = Bowler_Hand_Type[(string)TEAMS[TeamIndex]].Split('#');

        for (int count = 0; count < NameList.Length; count++)
        {
            Player_Details player = new Player_Details();

            // PlayerId is the player's position in the roster string, starting at 0, not an id
            // taken from the data.
            player.PlayerId = count;
            player.Name = NameList[count];
            player.BatsmanTypeLabel = BatsmanTypeList[count];
            // Only the exact label "RH" gives a right-handed batsman. Any other text, including an
            // empty entry, falls through to LH_BATSMAN.
            player.batsManType = player.BatsmanTypeLabel == "RH" ? BATSMAN_TYPE.RH_BATSMAN : BATSMAN_TYPE.LH_BATSMAN;

            // The raw label is kept alongside the enum, so screens can show the text exactly as
            // stored.
            player.BowlerBowlingTypeLabel = BowlerBowlingTypeList[count];

            // Only "Fast", "Medium Fast" and "Spin" are mapped, and the match is case-sensitive.
            // Any other label leaves BowlerBowlingType at whatever value Player_Details starts
            // with.
            switch (BowlerBowlingTypeList[count])
            {
                case "Fast":
                    player.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "Medium Fast":
                    player.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "Spin":
                    player.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
            }
            // As with batting, only the exact text "Right-Hand" gives RH_BOWLER. Everything else
            // becomes LH_BOWLER.
            player.BowlerHandType = (BowlerHandTypeList[count] == "Right-Hand") ? BOWLER_HAND_TYPE.RH_BOWLER : BOWLER_HAND_TYPE.LH_BOWLER;

            MyTeam.Add(player);
        }// END OF FOR LOOP //

        return MyTeam;
    }//End GetTeamInfo()
	
	 /// <summary>
	 /// Prepares the next tournament match. It restores round and win progress from PlayerPrefs,
	 /// finds the player's group, then asks GetTournamentOpponentTeam for the opponent. That call
	 /// also sets TourGroundIndex, so the ground can only be saved after it returns.
	 /// </summary>
	 public void setTournamentParameters() 
    {
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");

        // Persists the chosen team index, so the tournament setup survives a restart.
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);

        // Membership in Group_A decides which group list the player belongs to. Any team not in
        // Group_A is assumed to be in Group_B.
        if (Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
        {
            isPlayerInGroupA = true;
            // The stored flag is 0 for Group A and 1 for Group B, the reverse of the bool field.
            // Any code that reads "isPlayerInGroupA" back must use this same mapping.
            PlayerPrefs.SetInt("isPlayerInGroupA", 0);
            // playerTeamGroupIndex is the team's position inside its own group, not inside TEAMS.
            playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        else
        {
            isPlayerInGroupA = false;
            PlayerPrefs.SetInt("isPlayerInGroupA", 1);
            playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }

        // Must run after isPlayerInGroupA and playerTournamentRoundIndex are set, because the
        // opponent lookup branches on both.
        TournamentOppenentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);

        // The ground key carries DataPrefix, unlike the other tournament keys. It is read back
        // under the prefix in force at this point.
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", TourGroundIndex);

        PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
    }
	
	/// <summary>
	/// Returns the TEAMS index of the opponent for the current round and sets TourGroundIndex as a
	/// side effect. Group rounds read a fixed schedule. The semi-final and final draw their
	/// opponent at random from the other group and store the choice, so re-entering the same round
	/// returns the same team.
	/// </summary>
	int GetTournamentOpponentTeam(string playerTeam)
    {
        updatePlayerTournamentRoundIndex = true;
        // Knockout opponents always come from the other group. Group-stage opponents come from the
        // player's own group.
        ArrayList opponentTeamGroup = isPlayerInGroupA ? Group_B : Group_A;

        if (playerTournamentRoundIndex <= (int)TOURNAMENT.KNOCK_OUT_ROUND3)
        {
            // The schedule entry for the player's team is split on '#'. Entries 0 to 2 are the
            // opponents for rounds 0 to 2, and entries 3 to 5 are the grounds for those rounds, so
            // the ground sits at round + 3.
            string[] CurrentMatchArray = Matches[playerTeam].Split('#');
            // Example: in round 1, CurrentMatchArray[4] names the ground, and its position in
            // GROUND becomes TourGroundIndex.
            TourGroundIndex = GROUND.IndexOf(CurrentMatchArray[playerTournamentRoundIndex + 3]);
            ArrayList playerTeamGroup = isPlayerInGroupA ? Group_A : Group_B;
            // opponentTeamGroupindex is the opponent's position inside the player's own group.
            opponentTeamGroupindex = playerTeamGroup.IndexOf(CurrentMatchArray[playerTournamentRoundIndex]);

            // Records the two group teams the player does not face this round, as positions in the
            // player's group. For round 0 the opponent is entry 0 and the others are entries 1 and
            // 2; the pattern rotates for rounds 1 and 2.
            switch (playerTournamentRoundIndex)
            {
                case 0:
                    otherGroupTeam_1 = playerTeamGroup.IndexOf(CurrentMatchArray[1]);
                    otherGroupTeam_2 = playerTeamGroup.IndexOf(CurrentMatchArray[2]);
                    break;
                case 1:
                    otherGroupTeam_1 = playerTeamGroup.IndexOf(CurrentMatchArray[2]);
                    otherGroupTeam_2 = playerTeamGroup.IndexOf(CurrentMatchArray[0]);
                    break;
                case 2:
                    otherGroupTeam_1 = playerTeamGroup.IndexOf(CurrentMatchArray[0]);
                    otherGroupTeam_2 = playerTeamGroup.IndexOf(CurrentMatchArray[1]);
                    break;
            }

            //Clear 
            PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
            // Clears any stored knockout draws while still in the group stage, so the semi-final
            // and the final each draw afresh when reached.
            PlayerPrefs.SetInt("FinalTeamIndex", -1);

            return TEAMS.IndexOf(CurrentMatchArray[playerTournamentRoundIndex]);
        }
        else if (playerTournamentRoundIndex == (int)TOURNAMENT.SEMI_FINAL)
        {
			// -1 means no semi-final opponent has been drawn yet. A stored value is reused so that
			// reloading the round keeps the same opponent.
			if (PlayerPrefs.GetInt("SemiFinalTeamIndex") == -1)
            {
                // Random.Range(0, 100) on ints returns 0 to 99, so "<= 50" is true for 51 of the
                // 100 values. Half of the draw picks from positions 0–1 of the opponent group, the
                // other half from positions 2–3.
                if (UnityEngine.Random.Range(0, 100) <= 50)
                {
                    selectFromPart1(opponentTeamGroup);
                }
                else
                {
                    selectFromPart2(opponentTeamGroup);
                }
				// Ground depends on which half of the opponent group was drawn. Positions 0 or 1
				// play at ground 0, and positions 2 or 3 play at ground 2.
				if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }

				// The stored value is a position inside the opponent group. It is converted to a
				// TEAMS index for the caller.
				return TEAMS.IndexOf(opponentTeamGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
            else
            {
				if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }

				return TEAMS.IndexOf(opponentTeamGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
        }
        else if (playerTournamentRoundIndex == (int)TOURNAMENT.FINAL)
        {
            // The final is always played on ground 1, whatever was drawn.
            TourGroundIndex = 1;
			// The final opponent is drawn once and reused, in the same way as the semi-final
			// opponent.
			if (PlayerPrefs.GetInt("FinalTeamIndex") == -1)
            {
				// The final opponent comes from the half of the opponent group the semi-final did
				// not use. Example: a semi-final against position 1 leads to a final drawn from
				// positions 2 or 3.
				if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    selectFromFinalPart2();
                }
                else
                {
                    SelectFromFinalPart1();
                }

				// The opponent is read back from the other group using the stored final position
				// and turned into a TEAMS index.
				return TEAMS.IndexOf(opponentTeamGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
            }
            else
            {
				return TEAMS.IndexOf(opponentTeamGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
            }
        }
        else
        {
            //Clear Tournament
            resetTournament();
            return 0;
        }
    }
	
	/// <summary>
	/// Returns every stored tournament value to its starting state: team 0, round 0, no wins, no
	/// knockout draws, and the team-select screen flag cleared. The in-memory round and win
	/// counters are reset too, so this session matches the stored state.
	/// </summary>
	void resetTournament()
    {
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);

        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
        PlayerPrefs.SetInt("FinalTeamIndex", -1);

        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("playerTournamentWinCount", 0);
        playerTournamentWinCount = 0;
        playerTournamentRoundIndex = 0;

        // Group standings are cleared last, along with the stored progress.
        ResetGroupsPointTable();
    }

    /// <summary>
    /// Stores a semi-final opponent at position 0 or 1 of the opponent group, with 51 of 100 draws
    /// giving 0. The Group argument is not read; only the stored index changes.
    /// </summary>
    void selectFromPart1(ArrayList Group)
    {

        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Same draw as selectFromPart1, but it stores position 2 or 3.
    /// </summary>
    void selectFromPart2(ArrayList Group)
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Stores a final opponent at position 0 or 1 of the opponent group. It is called when the
    /// semi-final used positions 2 or 3.
    /// </summary>
    void SelectFromFinalPart1()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Stores a final opponent at position 2 or 3. It is called when the semi-final used positions
    /// 0 or 1.
    /// </summary>
    void selectFromFinalPart2()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 3);
        }
    }
	//Coin Earned inGame till Now
    public void updateTotalcoinsEarned(int coinsEarned)
    {       
        // The running total is saved at once, so coins earned before a crash or quit are kept.
        TotalCoinsEarned += coinsEarned;
        PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
        if (InGamecontroller.SharedInstance != null)
        {
            // The in-game controller gets only this call's amount, not the running total, and only
            // when a match controller exists.
            InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
        }
    }
	
	 /// <summary>
	 /// Puts the settings panel fully off-screen with moveOut at -1, so Update leaves setX alone
	 /// until moveOut is set to 0 or 1.
	 /// </summary>
	 public void setSettingParameters()
    {
        setX = -724.0F;
        moveOut = -1;
    }
    /// <summary>
    /// Moves setX by 100 on every frame while the panel slides. moveOut 1 slides in toward 0;
    /// moveOut 0 slides out toward -724 and then goes idle at -1.
    /// </summary>
    void Update()
    {

        if (moveOut == 1)
        {
            // From -724 the values run -624, -524 … -24, then 76, which is clamped to 0, so
            // sliding in takes 8 frames. moveOut stays 1 afterward, and the value keeps being
            // clamped.
            setX += 100;
            if (setX >= 0)
            {
                setX = 0.0F;
            }
        }
        else if (moveOut == 0)
        {
            setX -= 100;
            if (setX <= -724)
            {
                setX = -724;
                // Only the slide-out stops itself, by setting moveOut back to -1.
                moveOut = -1;
            }
        }

        // The Return key starts a quick match. DataPrefix "Q" makes every prefixed key below and
        // later read from the quick-match slot.
        if (Input.GetKeyUp(KeyCode.Return))
        {
            DataPrefix = "Q";
            // If a quick match was saved and the save popup is enabled, the player is asked about
            // the saved data first, instead of starting a new match.
            if (PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1)
            {
                PlayerPrefs.SetInt("QuickMatchSelected", 1);
                GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
                isPlayingQuickChallenges = false;
            }
            else
            {
                #region Resetting Bools
                // Clears every other mode flag and the bets, so the new quick match does not
                // inherit state from tournament, weekly or other modes.
                isInsufficientBal2 = false;
                IngameFlag = false;

                isVunglePlayedForFreeCoins = false;

                isFunMode = false;
                isPlayingWeekly_Tournament = false;
                isgatchGame = false;
                isPlayingQuickChallenges = false;
                // The weekly-tournament flag is also persisted as 0, so a restart does not resume
                // that mode.
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament == true ? 1 : 0);

                isPlayingIPL = false;

                ResetBets();
                #endregion

                // A new quick match needs at least 100 coins. With 99 or fewer the
                // insufficient-balance popup is shown instead of team selection.
                if (Total_Coins >= 100)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
                }
                else
                {
                    isInsufficientBal1 = false;
                    isInsufficientBal2 = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
                }
            }
        }
    }
    //========================================================
    // FOR SETTINGS ON SCREEN
    //========================================================
    public void settings()
    {
        // Immediate-mode settings screen, run on every GUI pass. The arrow buttons cycle the
        // camera, control, sound and commentary counters, and each counter picks one frame of a
        // sprite strip. Nothing is stored until Save; Cancel reloads the stored values.
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_SETTINGS_BG);
        if (InGamecontroller.SharedInstance != null)
        {
            // Camera and control choices are locked while a match controller exists and the player
            // is not batting, is in fun mode, or the state is START_BOWLING or READY_TO_PLAY.
            // GUI.enabled is turned off only around those buttons.
            if (InGamecontroller.SharedInstance.isPlayerBatting == false || SharedInstance.isFunMode == true || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING || InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
            {
                GUI.enabled = false;
            }
        }
        if (gui.Button(108, 172, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            // The camera counter cycles through 0 and 1 only. Going below 0 wraps to 1, and 1
            // means the back view.
            cameraCount -= 1;
            if (cameraCount < 0)
                cameraCount = 1;
            if (cameraCount == 0)
                isBackview = false;
            else
                isBackview = true;
        }
        if (gui.Button(371, 172, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            cameraCount += 1;
            if (cameraCount > 1)
                cameraCount = 0;
            if (cameraCount == 0)
                isBackview = false;
            else
                isBackview = true;
            // Only the right arrow switches the live camera to the pitch view, and only outside
            // fun mode.
            if (CameraManager.SharedInstance != null && !isFunMode)
            {
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);

            }
        }
        gui.BeginGroup(203, 206, 162, 21);
        // The camera strip is 324 wide and holds two 162-wide frames. The offset -162 × index
        // shows the chosen one, and fun mode always shows frame 1.
        gui.DrawTexture(-162 * ((isFunMode == true) ? 1 : cameraCount), 0, 324, 21, IMAGE_TYPE.TEX_CAMERA_SPRITE);
        gui.EndGroup();
        if (gui.Button(521, 172, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            // The control counter cycles through 1 and 2 only, wrapping in both directions. The
            // 531-wide strip has three 177-wide frames, and the cycle never moves to frame 0.
            controlCount -= 1;
            if (controlCount < 1)
                controlCount = 2;

        }
        if (gui.Button(784, 172, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            controlCount += 1;
            if (controlCount > 2)
                controlCount = 1;
        }
        gui.BeginGroup(609, 206, 177, 21);
        gui.DrawTexture(-177 * ((isFunMode == true) ? 1 : controlCount), 0, 531, 21, IMAGE_TYPE.TEX_CONTROLS_SPRITE);
        gui.EndGroup();
        if (InGamecontroller.SharedInstance != null)
        {
            // Same condition as above: grey plates cover the locked selectors, and GUI is
            // re-enabled for the rest of the screen.
            if (InGamecontroller.SharedInstance.isPlayerBatting == false || SharedInstance.isFunMode == true || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING || InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
            {
                gui.DrawTexture(203, 206, 162, 21, IMAGE_TYPE.TEX_DISABLEPLATE);
                gui.DrawTexture(609, 206, 177, 21, IMAGE_TYPE.TEX_DISABLEPLATE);
                GUI.enabled = true;
            }
        }
        if (gui.Button(108, 296, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            // Sound and commentary counters each cycle between 0 and 1, and share a two-frame,
            // 88-wide strip.
            soundCount -= 1;
            if (soundCount < 0)
                soundCount = 1;
        }
        if (gui.Button(371, 296, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            soundCount += 1;
            if (soundCount > 1)
                soundCount = 0;
        }

        gui.BeginGroup(258, 329, 44, 20);
        gui.DrawTexture(-44 * soundCount, 0, 88, 20, IMAGE_TYPE.TEX_SOUND_SPRITE);
        gui.EndGroup();
        if (gui.Button(521, 296, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            commentraryCount -= 1;
            if (commentraryCount < 0)
                commentraryCount = 1;
        }
        if (gui.Button(784, 296, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            commentraryCount += 1;
            if (commentraryCount > 1)
                commentraryCount = 0;
        }
        gui.BeginGroup(674, 329, 44, 20);
        gui.DrawTexture(-44 * commentraryCount, 0, 88, 20, IMAGE_TYPE.TEX_SOUND_SPRITE);
        gui.EndGroup();

        if (gui.Button(360, 419, 240, 68, IMAGE_TYPE.BTN_PRIVACY_POLICY_NORMAL, IMAGE_TYPE.BTN_PRIVACY_POLICY_ACTIVE))
		{
            // Opens the privacy policy page in the system browser through Application.OpenURL.
            Application.OpenURL("http://gamestudio.example/privacy/");
		}
        // Sign-out, outside a match, once the profile is uploaded; a saved IPL match is warned of
        // first (LOGOUT_POPUP).
        if (InGamecontroller.SharedInstance == null && gui.Button(360, 532, 240, 68, IMAGE_TYPE.BTN_LOGOUT_NORMAL, IMAGE_TYPE.BTN_LOGOUT_ACTIVE))
        {
            // Player data is sent to the server before either logout path runs.
            SavePlayerDataToServer();
            if (PlayerPrefs.GetInt("IPLisShowGameSaveDataPopup") == 1)
                GameStates.SetCurrent_State_TO(GAME_STATE.LOGOUT_POPUP);
            else
                settingsLogOut();
        }
		
        if (gui.Button(111, 532, 165, 69, IMAGE_TYPE.BTN_SETTINGS_CANCEL_NORMAL, IMAGE_TYPE.BTN_SETTINGS_CANCEL_ACTIVE))
        {
            // Restores normal game speed, then throws away unsaved edits by reloading each counter
            // from PlayerPrefs.
            setTimeScale(1);
            if (!isFunMode)
            {
                // "cameraCount" is stored one higher than the working counter, so a missing key
                // (default 1) reloads as 0, the non-back view.
                cameraCount = PlayerPrefs.GetInt("cameraCount", 1) - 1;
                controlCount = PlayerPrefs.GetInt("controlCount", 1);
                if (cameraCount == 0)
                    isBackview = false;
                else
                    isBackview = true;

            }
            // A stored soundON of 0 reloads as counter 1, and any other stored value reloads as 0.
            // Commentary uses the same mapping.
            soundCount = (PlayerPrefs.GetInt("soundON") == 0) ? 1 : 0;
            commentraryCount = (PlayerPrefs.GetInt("commentaryON") == 0) ? 1 : 0;
            // Cancel returns at once to the screen it came from: the in-game view when a match
            // controller exists, otherwise the main menu.
            if (InGamecontroller.SharedInstance == null)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            }
        }
        if (gui.Button(621, 532, 258, 69, IMAGE_TYPE.BTN_SETTINGS_SAVE_NORMAL, IMAGE_TYPE.BTN_SETTINGS_SAVE_ACTIVE))
        {
            setTimeScale(1);
            // Sound and commentary modes are passed as true when their counter is 1.
            MySound.SharedInstance.setSoundMode((soundCount == 1) ? true : false);
            MySound.SharedInstance.setCommentaryMode((commentraryCount == 1) ? true : false);
            if (!isFunMode)
            {
                // Saved one higher than the counter, matching the minus one applied on Cancel.
                PlayerPrefs.SetInt("cameraCount", (cameraCount + 1));
                // Controller value 1 turns on button mode and 2 turns on joystick mode. Case 0
                // turns both off, though the arrows themselves only produce 1 or 2.
                switch (controlCount)
                {
                    case 0:
                        isButtonMode = false;
                        isJoyStickMode = false;
                        break;
                    case 1:
                        isButtonMode = true;
                        isJoyStickMode = false;
                        break;
                    case 2:
                        isButtonMode = false;
                        isJoyStickMode = true;
                        break;
                }

                PlayerPrefs.SetInt("controlCount", controlCount);
            }
            // LiveScoreCount is saved here without being changed on this screen.
            PlayerPrefs.SetInt("LiveScoreON", LiveScoreCount);
            // Leaves the settings screen after a 0.5 s delay instead of at once.
            StartCoroutine(WaitFortap());
        }
    }
    //User Logout
    private void settingsLogOut()
    {
        // When a logged-in, non-guest player logs out during today's match, the T20 flag is set,
        // the loader is shown, and match data is posted before the local session is cleared.
        if (PlayerPrefs.GetInt("isTodayMatchLogin") == 1 && PlayerPrefs.GetInt("isLoginAsGuest") == 0 && isPlayingIPL)
        {
            PlayerPrefs.SetString("isPlayedCurrentT20", "yes");
            IGameLoading._loadingmanager.SetLoaderForIPL(true);
            isUserAllowToLogOut = true;
            PostIPLDataForLogout();
        }
        // Wipes the stored login, user and weekly-run state, including the in-memory credentials,
        // so the next session starts logged out.
        PlayerPrefs.SetInt("UniqueUser", 0);
        UserIplTotalRunsScored.ServerGetRuns = 0;
        PlayerPrefs.SetInt("UserPreviousIPlRuns", 0);
        IsIPLRewarded = false;
        PlayerPrefs.SetInt("isLoginAsFacebookUser", 0);
        PlayerPrefs.SetString("NewFacebookUser", "yes");
        PlayerPrefs.SetString("isSucessfulLogin", "no");
        UserResponse.isSuccesfulLogin = false;
        PlayerPrefs.SetString("ServerLoginCredit", "no");
        PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        ConstantUserLogin.Uniqueid = string.Empty;
        ConstantUserLogin.emailId = string.Empty;
        ConstantUserLogin.password = string.Empty;
        PlayerPrefs.SetString("ServerLoginID", ConstantUserLogin.emailId);
        PlayerPrefs.SetString("ServerLoginpassword", ConstantUserLogin.password);
        PlayerPrefs.SetString("PrevLoginFbID", "0");
        PlayerPrefs.SetInt("WCurrentMatchRunsSET", 0);
        PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", 0);
        PlayerPrefs.SetInt("WTotal_PowerUp", 0);
        
        #region Logout
        // This is the exact opposite of the condition above, so the method moves to the login menu
        // only when no match data was posted.
        if (PlayerPrefs.GetInt("isTodayMatchLogin") != 1 || PlayerPrefs.GetInt("isLoginAsGuest") == 1 || !isPlayingIPL)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAINMENU_FBLOGIN);
        }
        issavedata = false; 
        PlayerPrefs.SetString("firstTimeUser", "yes");
        #endregion
		// Menu and crowd audio are stopped only when their hosting object exists.
		if(Camera.main != null)
        MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);
		if (InGamecontroller.SharedInstance != null)
        	MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);

        PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 0);
        IngameFlag = false;

        // Normal and weekly match saves are cleared, so the next account does not see this
        // account's saved matches.
        ResetNormalMatchPrefs();
        ResetWeeklyMatchPrefs();

        // Either way the stored result is the same: both credit flags end as "no".
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
            PlayerPrefs.SetString("ServerLoginCredit", "no");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        }
        else
        {
            PlayerPrefs.SetString("ServerLoginCredit", "no");
            PlayerPrefs.SetString("CheckFirstTimeForUser", "no");
        }

        isTryToConnectServer = false;
        // Clears the server-connect flag and reloads reward coin info for the logged-out state.
        GetRewardCoinsInfo();
    }
    /// <summary>
    /// Leaves the settings screen after half a second, to the in-game view when a match controller
    /// exists and otherwise to the main menu.
    /// </summary>
    IEnumerator WaitFortap()
    {
        yield return new WaitForSeconds(.5f);
        if (InGamecontroller.SharedInstance == null)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        else
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }
    }
    IEnumerator WaitFortapToMainMenu()
    {
        // Waits 0.9 s, then sets the main-menu state before loading the "MainMenu" scene.
        yield return new WaitForSeconds(.90f);
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        Application.LoadLevel("MainMenu");

    }
    /// <summary>
    /// Returns to the in-game state after a delay chosen by the caller, in seconds.
    /// </summary>
    IEnumerator WaitFortapToInGame(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);        
    }
    //========================================================
    // FOR Multiplayer ON SCREEN
    //========================================================
    public void MultiPlayer()
    {
        // Multiplayer shows only a placeholder texture, and Back returns to whatever state opened
        // it.
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMING_SOON);

        if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }
    //========================================================
    // FOR LeaderBoard ON SCREEN
    //========================================================
    public void LeaderBoard()
    {
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        if (gui.Button(111, 531, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            // Back also hides the loading indicator, which may still be visible from a leaderboard
            // fetch.
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }
        }

        gui.DrawTexture(210, 39, 291, 31, IMAGE_TYPE.TEX_LEADERBOARD_TEXT);
        gui.DrawTexture(100, 15, 84, 85, IMAGE_TYPE.BTN_LEADERBOARD_NORMAL);
        gui.DrawTexture(33, 119, 861, 66, IMAGE_TYPE.TEX_LEADERBOARD_POWERSTRIP);
        gui.DrawTexture(33, 187, 861, 362, IMAGE_TYPE.TEX_LEADERBOARD_FRAME);
        DisplayLeaderBoard();
        if (gui.Button(663, 531, 187, 69, IMAGE_TYPE.BTN_REFRESH_NORMAL, IMAGE_TYPE.BTN_REFRESH_ACTIVE))
        {
            // Refresh resets the board type, empties the cached player list and requests a fresh
            // board. Rows are drawn by DisplayLeaderBoard on later passes.
            LeaderBoardManager.myCurrentLeaderboardType = LeaderBoardManager.TypeOfLeaderBoard.fbLeaderBoard;
            LeaderBoardManager.playerdatalist.Clear();
            myleaderboard = LeaderBoardManager.myCurrentLeaderBoard(sp, dbName, collectionName);
        }
    }
    //********************************************************
    //	GETS THE IMAGE OF THE BAT TO BE DISPLAYED
    //********************************************************
    public void GetBatIcon()
    {       
        // The flags are strings compared with "true". Each later match overrides an earlier one,
        // so the highest owned bat wins. Example: Bat0 and Bat2 both "true" gives multiplier 8 and
        // BatNo 2. With no flag set, both fields keep their previous values.
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }
    }
    //********************************************************
    //	GETS THE COINS AFTER MATCH PLAYED
    //********************************************************
    public void GetBatCoins()
    {
        // Same bat selection as GetBatIcon. It runs first so the payouts below use the current
        // multiplier.
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }


        // Modes are checked in priority order, and only the first matching mode is settled. The
        // IPL and weekly modes post or add runs instead of paying coins.
        if (isPlayingIPL)
        {
            PostTotalRunIplToServer();
            PlayerPrefs.SetString("isPlayedCurrentT20", "yes");
            PostIPLDataToServer();
        }
        else if (isPlayingWeekly_Tournament)
        {
            CurrentMatchRuns = PlayerPrefs.GetInt("WCurrentMatchRunsSET");
            // Adds this match's stored runs to the weekly total, then clears the working run
            // count.
            Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + CurrentMatchRuns;
            CurrentMatchRuns = 0;
            PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", Weekly_Tournament_TotalRuns);
        }
        else if (isPlayingTournament)
        {
            // In tournaments a draw refunds the bet. A win pays twice the bet plus a run bonus,
            // and a loss pays nothing.
            if (isMatchDraw)
            {
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");

            }
            else if (isPlayerTeamWin && !isMatchDraw && playerTournamentRoundIndex >= (int)TOURNAMENT.FINAL)
            {
                // Example for a won final: bet 100, 60 runs, multiplier 4 gives 200 + 240 + 1000 =
                // 1440 coins, and one star is added.
                Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier) + 1000;
                StarCount++;
            }
            else if (isPlayerTeamWin && !isMatchDraw && isPlayerBatting)
            {
                Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier);
            }
            else if (isPlayerTeamWin && !isMatchDraw)
            {
                // Winning while bowling pays for the margin instead. Example: target 150, opponent
                // reached 120, multiplier 4 gives (150 − 120) × 4 = 120 plus twice the bet.
                Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);
            }
            else
            {
                //Lost nothing gained nothing
            }

        }
        else
        {
            if (isMatchDraw)
            {
                // Outside tournaments the same draw, batting-win and bowling-win payouts apply,
                // without the final bonus or the star.
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");

            }
            else if (isPlayerTeamWin && !isMatchDraw && isPlayerBatting)
            {
                Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier);
            }
            else if (isPlayerTeamWin && !isMatchDraw)
            {
                Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);
            }
        }
        // The new balance is stored under "Initial_coin", and the in-memory value is then set from
        // what was stored.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }
    public void GetAchievementsStar()
    {
        // Draws a rating label only for StarCount 1, 2 or 3. Zero or any higher count draws
        // nothing.
        switch (StarCount)
        {
            case 1: gui.Label(10, 20, 200, 200, "One Star Rated");
                break;
            case 2: gui.Label(10, 20, 200, 200, "Two Star Rated");
                break;
            case 3: gui.Label(10, 20, 200, 200, "Three Star Rated");
                break;
        }
    }
    public void GetTotalRuns()
    {
        // Batting-only matches add this match's runs to the career total, and bowling-only matches
        // add nothing. Combined matches use their own helper.
        if (isBattingOnly)
        {
            Total_Runs += CurrentMatchRuns;
        }
        else if (isBowlingOnly)
        {
            //nothing added;
        }
        else if (isBattingBowling)
        {
            GetTotalRuns_isBattingBowling();
        }
        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        // A star is added on every call while the saved total is above 5000, not only on the first
        // call that crosses it.
        if (Total_Runs > 5000)
        {
            StarCount++;
        }
    }
}//End class
