/*
 * Draws the batsman-choice screens shown at the start of an innings and after a wicket, for
 * whichever side the isPlayerBatting preference says is batting. Each screen function runs every
 * GUI frame. While selectBatsman is true it fills BatsManIndex once (and RunnerIndex at the
 * start), then draws a scrolling list window, handles the Continue button and turns one-finger
 * drags into scroll offsets. When the stored value is 0, the opponent's batsman is picked without
 * input and the state is scheduled to move on after a delay; otherwise the user picks rows until
 * pressing Continue. The after-wicket windows share scrollPosition_PlayerAfterOut and the start
 * windows share scrollPosition_Player, so the list and the touch code move the same offset.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    //------------------------- AFTER OUT -----------------
    void BatsmanSelectScreen()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        // A stored value of 0 means the opponent bats and its batsman is chosen without input; any
        // other value takes the user-batting branch.
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0)
        {
            // The group clips a 308 by 55.75 window onto a tall strip of country names, and
            // shifting the strip up by 55.75 per team index shows one name; for example, index 3
            // draws the strip at y = -167.25.
            gui.BeginGroup(43, 25, 308, 55.75f);
            gui.DrawTexture(0, -55.75f * opponentTeamIndex, 308, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
            gui.DrawTexture(51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);
            // selectBatsman works as a run-once flag: it is cleared here so the random pick
            // happens on the first frame only, and Continue sets it again for the next visit.
            if (selectBatsman)
            {
                selectBatsman = false;
                // The candidate list is rebuilt from scratch and set to null afterwards, so it
                // only ever holds the players gathered on this frame.
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int i = 0; i < OpponentTeam.Count; i++)
                {
                    if (OpponentTeam[i].isAvailable)
                    {
                        Player_Available.Add(OpponentTeam[i]);
                    }
                }
                // Random.Range with int arguments excludes the upper bound, so this picks a
                // position from 0 to Count-1; at least one opponent must be available or the
                // indexing below throws.
                BatsManIndex = UnityEngine.Random.Range(0, Player_Available.Count);
                // The list position is replaced by the player's PlayerId, and the list windows use
                // BatsManIndex directly as an index into the team, so the id is taken to be the
                // player's position in the team.
                BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
                // The plate offset is the field y plus 34 units per row; for example, index 4
                // gives y + 136.
                BatsMan_Selected_plate_y = y + BatsManIndex * 34;
                // The state moves on after 4 seconds, to bowler choice when OverChange is set and
                // otherwise back into play.
                setGameStateAfter((OverChange ? GAME_STATE.CHOOSE_BOWLER : GAME_STATE.INGAME), 4f);
                Player_Available.Clear();
                Player_Available = null;
            }
            gui.BeginGroup(19, 111, 920, 529);
            OpponentListWindowAfterOut(0);
            gui.EndGroup();
            SetScroll_Position();
        }
        else
        {
            if (selectBatsman)
            {
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                // Exactly 11 entries of PlayerTeam are read, so the user's team must hold at least
                // 11 players.
                for (int i = 0; i < 11; i++)
                {
                    if (PlayerTeam[i].isAvailable)
                    {
                        Player_Available.Add(PlayerTeam[i]);
                    }
                }
                // The user side takes the first available player in team order rather than a
                // random one, and at least one must be available.
                BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId;
                BatsMan_Selected_plate_y = y + BatsManIndex * 34;
                selectBatsman = false;
                Player_Available.Clear();
                Player_Available = null;
                // In IPL or tournament play the screen is left at once with the same steps as
                // Continue, including setting selectBatsman back to true; unlike Continue, the
                // next state here depends only on OverChange.
                if (isPlayingIPL || isPlayingTournament)
                {
                    SetScroll_Position();
                    selectBatsman = true;
                    if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
                    {
                        BatsmanScript.SharedInstance.setBatsManDetailsObject();
                    }
                    stopAllCoroutine = true;
                    StopAllCoroutines();
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
                    GameStates.SetCurrent_State_TO(OverChange ? GAME_STATE.CHOOSE_BOWLER : GAME_STATE.INGAME);
                }
            }

            // In this branch the list is drawn before the heading textures, so the name strip and
            // the title are painted over it.
            gui.BeginGroup(19, 111, 920, 529);
            PlayerListWindowAfterOut(0);
            gui.EndGroup();
            gui.BeginGroup(43, 25, 308, 55.75f);
            gui.DrawTexture(0, -55.75f * playerTeamIndex, 308, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
            gui.DrawTexture(51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);

        }
        if (gui.Button(747, 80, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
        {
            SetScroll_Position();
            selectBatsman = true;
            // The details object is refreshed here only for the user side, because the opponent
            // branch already refreshed it when it made its pick.
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            }
            stopAllCoroutine = true;
            // StopAllCoroutines halts every coroutine started on this MonoBehaviour before the
            // state is switched.
            StopAllCoroutines();
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            // Bowler choice follows only when the over has changed and the match is neither IPL
            // nor a weekly tournament; in every other case play resumes directly.
            GameStates.SetCurrent_State_TO(OverChange && !isPlayingIPL && !isPlayingWeekly_Tournament ? GAME_STATE.CHOOSE_BOWLER : GAME_STATE.INGAME);
        }

        // get the zone contains the list
        touchZone_PlayerAfterOut = new Rect(0, 0, 920, 529);

        // if theres only one finger in screen
        if (Input.touchCount == 1)
        {
            // get the first touch
            Touch t = Input.touches[0];

            // if its the begining
            if (t.phase == TouchPhase.Began)
            {
                // get the row will be selected
                selected_PlayerAfterOut = TouchToRowIndex_PlayerAfterOut(t.position);
                // ensure the rolling stopped
                scrollVelocity_PlayerAfterOut = 0;

            }
            else if (t.phase == TouchPhase.Canceled)
            {
                // deselect
                selected_PlayerAfterOut = -1;
            }
            else if (t.phase == TouchPhase.Moved)
            {
                // if finger inside the zone
                if (gui.Contains_POS(touchZone_PlayerAfterOut))
                {
                    // deselect
                    selected_PlayerAfterOut = -1;

                    // move the list with ("finger delta" * "work speed" * "time")
                    if (Time.timeScale == 0f)
                    {
                        // With timeScale at 0, Time.deltaTime is 0 and the drag below would not
                        // move the list, so time is restarted first.
                        Time.timeScale = 1;
                    }
                    // The offset grows by finger delta times frame time times 20; for example, a
                    // 15 unit upward move over a 0.02 second frame adds 6.
                    scrollPosition_PlayerAfterOut.y += t.deltaPosition.y * Time.deltaTime * 20f;
                }
            }
            else if (t.phase == TouchPhase.Ended)
            {
                // ensure the rolling stopped
                scrollVelocity_PlayerAfterOut = 0;
            }
        }
        else // there more than one or no fingers in the game
        {
            // deselect
            selected_PlayerAfterOut = -1;
        }
    }
    //------------------------- AFTER OUT -----------------
    private int TouchToRowIndex_PlayerAfterOut(Vector2 touchPos)
    {
        // invert Y from mobile to unity
        float y = 640f - touchPos.y;

        // extra scrools
        y += scrollPosition_PlayerAfterOut.y;

        // cut the top extra
        y -= windowMargin_PlayerAfterOut.y;

        // cut the space between rows
        y -= listMargin_PlayerAfterOut.y;

        // y here is now the replesenting the selected row index
        int rowIndex = (int)(y / rowSize_PlayerAfterOut.y);

        // clamping value to avoid out of range
        rowIndex = Mathf.Min(rowIndex, numRows_PlayerAfterOut);

        // The row comes from the flipped touch height plus scroll, minus both margins, divided by
        // row height. For example, a touch at 440 with scroll 100, margins 50 and 10 and rows 82
        // tall gives (200 + 100 - 60) / 82, which truncates to 2. Only the upper end is clamped,
        // to numRows rather than numRows - 1, and a touch above the list gives 0 or a negative
        // number.
        return rowIndex;
    }

    /// <summary>
    /// Draws the after-wicket list for the user's team: a header card for the current batsman and
    /// runner, then 11 rows of name, hand, runs and balls. Tapping an available row makes it the
    /// new batsman. The offset passed to and returned by BeginScrollView is the same field the
    /// touch drag changes.
    /// </summary>
    void PlayerListWindowAfterOut(int windowID)
    {

        // The visible area is 967 by 467, starting at x = -32, over 1230 units of content, so the
        // lower rows are reached only by scrolling.
        Rect scrollView = new Rect(-32, 63, 967, 467);
        Rect TotalDimensions = new Rect(0, 0, 80, 1230);
        // begin the scroll view
        scrollPosition_PlayerAfterOut = GUI.BeginScrollView(scrollView, scrollPosition_PlayerAfterOut, TotalDimensions, false, false);

        gui.DrawTexture(20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);

        // The header always shows BatsManIndex on the left and RunnerIndex on the right, so both
        // must be valid team indices before this window is drawn.
        gui.Label(55, 60, 250, 75, PlayerTeam[BatsManIndex].Name, 30, myOrangeColor);
        gui.Label(111, 116, 600, 75, (PlayerTeam[BatsManIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(111, 164, 600, 75, PlayerTeam[BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(111, 211, 600, 75, PlayerTeam[BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        gui.Label(618, 60, 250, 75, PlayerTeam[RunnerIndex].Name, 30, myOrangeColor);
        gui.Label(686, 116, 600, 75, (PlayerTeam[RunnerIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(686, 164, 600, 75, PlayerTeam[RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(686, 211, 600, 75, PlayerTeam[RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor);

        gui.DrawTexture(19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        // Rows sit 82 units apart from y = 370; for example, row 10 is drawn at 1190.
        for (int i = 0; i < 11; i++)
        {
            // Colour priority per row is yellow for an out player, then orange for the current
            // batsman or runner, and gray for everyone else.
            gui.Label(69, (i * 82) + 370, 250, 75, PlayerTeam[i].Name, 22, ((PlayerTeam[i].isOut) ? myYellowColor : ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor)));
            gui.Label(612, (i * 82) + 370, 200, 75, (PlayerTeam[i].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right" : "Left", 18, ((PlayerTeam[i].isOut) ? myYellowColor : ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor)));
            gui.Label(715, (i * 82) + 370, 200, 75, "" + PlayerTeam[i].BatsmanRuns, 18, ((PlayerTeam[i].isOut) ? myYellowColor : ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor)));
            gui.Label(815, (i * 82) + 370, 200, 75, "" + PlayerTeam[i].BallsPlayed, 18, ((PlayerTeam[i].isOut) ? myYellowColor : ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor)));

            // Out players show their dismissal text, while players who are not out but unavailable
            // are labelled Not out.
            if (PlayerTeam[i].isOut)
            {
                gui.Label(390, ((i * 82) + 370), 175, 75, "" + PlayerTeam[i].outStatus, 14, myYellowColor);
            }
            else if (!PlayerTeam[i].isAvailable)
            {
                gui.Label(403, ((i * 82) + 370), 175, 75, "Not out", 14, myGrayColor);
            }
            // Only available players get a tap area. It starts 22 above the label and is 75 tall,
            // which leaves 7 units of space between rows. A tap changes only the batsman, never the
            // runner.
            if (PlayerTeam[i].isAvailable && gui.Button(50, (i * 82) + 370 - 22, 860, 75, "", GUIStyle.none))
            {
                // The highlight plate moves to the tapped row's label height; for example, row 2
                // gives 534.
                BatsMan_Selected_plate_y = (i * 82) + 370;
                BatsManIndex = i;

            }
        }
        // This must pair with the BeginScrollView above, and every path through the method reaches
        // it.
        GUI.EndScrollView();
    }
    /// <summary>
    /// Opponent version of the after-wicket list, with the same layout over every OpponentTeam
    /// entry and the same scroll offset. It has no tap areas, so the random pick made in
    /// BatsmanSelectScreen stands, and out players are not coloured yellow here.
    /// </summary>
    void OpponentListWindowAfterOut(int windowID)
    {

        Rect scrollView = new Rect(-32, 63, 967, 467);
        Rect TotalDimensions = new Rect(0, 0, 80, 1230);
        // begin the scroll view
        scrollPosition_PlayerAfterOut = GUI.BeginScrollView(scrollView, scrollPosition_PlayerAfterOut, TotalDimensions, false, false);

        gui.DrawTexture(20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);

        gui.Label(55, 60, 250, 75, OpponentTeam[BatsManIndex].Name, 30, myOrangeColor);
        gui.Label(111, 116, 600, 75, (OpponentTeam[BatsManIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(111, 164, 600, 75, OpponentTeam[BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(111, 211, 600, 75, OpponentTeam[BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        gui.Label(618, 60, 250, 75, OpponentTeam[RunnerIndex].Name, 30, myOrangeColor);
        gui.Label(686, 116, 600, 75, (OpponentTeam[RunnerIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(686, 164, 600, 75, OpponentTeam[RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(686, 211, 600, 75, OpponentTeam[RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor);

        gui.DrawTexture(19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            gui.Label(69, (i * 82) + 370, 250, 75, OpponentTeam[i].Name, 22, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(612, (i * 82) + 370, 200, 75, (OpponentTeam[i].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right" : "Left", 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(715, (i * 82) + 370, 200, 75, "" + OpponentTeam[i].BatsmanRuns, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(815, (i * 82) + 370, 200, 75, "" + OpponentTeam[i].BallsPlayed, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
           
            // Out players and unavailable players both show their outStatus text at the same
            // position.
            if (OpponentTeam[i].isOut)
            {
                 gui.Label(420, ((i * 82) + 370), 175, 75, "" + OpponentTeam[i].outStatus, 14, myGrayColor);
            }
            else if (!OpponentTeam[i].isAvailable)
            {
                gui.Label(420, ((i * 82) + 370), 175, 75, "" + OpponentTeam[i].outStatus, 14, myGrayColor);
            }

        }
        GUI.EndScrollView();
    }

    //------------------------- Start -----------------

    void StartBatsmanSelectScreen()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        // The score line is fixed at zero because this screen opens an innings.
        gui.Label(609, 41, 400, 100, "EXTRAS : 0", 18, Color.white);
        gui.Label(726, 41, 400, 100, "OVERS : 0.0", 18, Color.white);
        gui.Label(848, 41, 400, 100, "RUNS : 0", 18, Color.white);
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0)
        {

            // On the opponent side the first two team entries always open, with entry 0 on strike.
            if (selectBatsman)
            {

                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
                // Both plates use the same 34 units per row rule; for example, runner index 1
                // gives y + 34.
                BatsMan_Selected_plate_y = y + BatsManIndex * 34;
                Runner_Selected_plate_y = y + RunnerIndex * 34;
                // The opponent side moves into play after 1.2 seconds without waiting for
                // Continue.
                setGameStateAfter(GAME_STATE.INGAME, 1.2f);
                selectBatsman = false;
            }
            SetScroll_Position();
            // This branch draws its list through gui.Window with OpponentListWindow as the
            // callback, while the user branch calls PlayerListWindow inside a group.
            gui.Window(0, 19, 111, 920, 529, OpponentListWindow, string.Empty, GUIStyle.none);

            gui.BeginGroup(43, 25, 308, 55.75f);
            gui.DrawTexture(0, -55.75f * opponentTeamIndex, 308, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
            gui.DrawTexture(51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);
        }
        else
        {
            // The user side starts from the same 0 and 1 defaults, which list taps can then
            // change.
            if (selectBatsman)
            {
                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsMan_Selected_plate_y = y + BatsManIndex * 34;
                Runner_Selected_plate_y = y + RunnerIndex * 34;
                selectBatsman = false;
            }
            // The toggle's state is kept in selectOpener across frames and decides which role a
            // list tap changes: the opener on strike when on, the runner when off.
            selectOpener = gui.ToggleButton(560, 107, 237, 35, IMAGE_TYPE.BTN_SELECT_OPENER, IMAGE_TYPE.BTN_SELECT_RUNNER_UP, selectOpener, this.transform);

            gui.BeginGroup(19, 111, 920, 529);
            PlayerListWindow(0);
            gui.EndGroup();

            gui.BeginGroup(43, 25, 308, 55.75f);
            gui.DrawTexture(0, -55.75f * playerTeamIndex, 308, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
            gui.DrawTexture(51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);

        }
        if (
            gui.Button(747, 80, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
        {
            SetScroll_Position();
            selectBatsman = true;
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            }
            stopAllCoroutine = true;
            StopAllCoroutines();
            // The start screen enters play with the in-game sub-state set to batsmen entering the
            // ground, while the after-wicket screen goes to the pitch view.
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }

        // get the zone contains the list
        touchZone_Player = new Rect(0, 0, 920, 529);

        // if theres only one finger in screen
        if (Input.touchCount == 1)
        {
            // get the first touch
            Touch t = Input.touches[0];

            // if its the begining
            if (t.phase == TouchPhase.Began)
            {
                // get the row will be selected
                selected_Player = TouchToRowIndex_Player(t.position);
                // ensure the rolling stopped
                scrollVelocity_Player = 0;

            }
            else if (t.phase == TouchPhase.Canceled)
            {
                // deselect
                selected_Player = -1;
            }
            else if (t.phase == TouchPhase.Moved)
            {
                // if finger inside the zone
                if (gui.Contains_POS(touchZone_Player))
                {
                    // deselect
                    selected_Player = -1;

                    // move the list with ("finger delta" * "work speed" * "time")
                    if (Time.timeScale == 0f)
                    {
                        Time.timeScale = 1;
                    }
                    // Same drag rule as after a wicket, applied to the start screen's scroll
                    // offset.
                    scrollPosition_Player.y += t.deltaPosition.y * Time.deltaTime * 20;
                }
            }
            else if (t.phase == TouchPhase.Ended)
            {
                // ensure the rolling stopped
                scrollVelocity_Player = 0;
            }
        }
        else // there more than one or no fingers in the game
        {
            // deselect
            selected_Player = -1;
        }
    }

    /// <summary>
    /// Same mapping as the after-wicket version, but using the start screen's scroll, margins, row
    /// size and row count; only the upper end is clamped.
    /// </summary>
    private int TouchToRowIndex_Player(Vector2 touchPos)
    {
        // invert Y from mobile to unity
        float y = 640f - touchPos.y;

        // extra scrools
        y += scrollPosition_Player.y;

        // cut the top extra
        y -= windowMargin_Player.y;

        // cut the space between rows
        y -= listMargin_Player.y;

        // y here is now the replesenting the selected row index
        int rowIndex = (int)(y / rowSize_Player.y);

        // clamping value to avoid out of range
        rowIndex = Mathf.Min(rowIndex, numRows_Player);

        return rowIndex;
    }

    /// <summary>
    /// Start-of-innings list for the user's team, with the header card and one row per PlayerTeam
    /// entry. Each available row can be tapped to set the opener or the runner, depending on
    /// selectOpener.
    /// </summary>
    void PlayerListWindow(int windowID)
    {
        // The visible area is 918 by 532 at (17, 100) over 1336 units of content, larger than the
        // after-wicket view.
        Rect scrollView = new Rect(17, 100, 918, 532);
        Rect TotalDimensions = new Rect(0, 0, 80, 1336);
        // begin the scroll view
        scrollPosition_Player = GUI.BeginScrollView(scrollView, scrollPosition_Player, TotalDimensions, false, false);
        //-------------------------- LIST -----------------
        gui.DrawTexture(20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);

        gui.Label(55, 60, 250, 75, PlayerTeam[BatsManIndex].Name, 30, myOrangeColor);
        gui.Label(111, 116, 600, 75, (PlayerTeam[BatsManIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(111, 164, 600, 75, PlayerTeam[BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(111, 211, 600, 75, PlayerTeam[BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        gui.Label(618, 60, 250, 75, PlayerTeam[RunnerIndex].Name, 30, myOrangeColor);
        gui.Label(686, 116, 600, 75, (PlayerTeam[RunnerIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(686, 164, 600, 75, PlayerTeam[RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(686, 211, 600, 75, PlayerTeam[RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor);

        gui.DrawTexture(19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            gui.Label(69, (i * 82) + 370, 250, 75, PlayerTeam[i].Name, 22, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(612, (i * 82) + 370, 200, 75, (PlayerTeam[i].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right" : "Left", 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(715, (i * 82) + 370, 200, 75, "" + PlayerTeam[i].BatsmanRuns, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(815, (i * 82) + 370, 200, 75, "" + PlayerTeam[i].BallsPlayed, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));

            // The first branch, open only in opener mode, sets the batsman for an available row
            // that is not the runner. The second sets the runner for an available row that is not
            // the batsman. Neither branch can put one player in both roles.
            if (selectOpener && PlayerTeam[i].isAvailable && i != RunnerIndex && gui.Button(50, (i * 82) + 370 - 22, 860, 75, "", GUIStyle.none))
            {
                // The plate goes to the row's label height; for example, row 0 gives 370.
                BatsMan_Selected_plate_y = (i * 82) + 370;
                BatsManIndex = i;
            }
            else if (PlayerTeam[i].isAvailable && BatsManIndex != i && gui.Button(50, (i * 82) + 370 - 22, 860, 75, "", GUIStyle.none))
            {
                Runner_Selected_plate_y = (i * 82) + 370;
                RunnerIndex = i;
            }
        }

        GUI.EndScrollView();

    }
    /// <summary>
    /// Opponent copy of the start list, drawn as the gui.Window callback. It shares
    /// scrollPosition_Player with the user list and offers the same opener and runner taps.
    /// </summary>
    void OpponentListWindow(int windowID)
    {
        Rect scrollView = new Rect(17, 100, 918, 532);
        Rect TotalDimensions = new Rect(0, 0, 80, 1336);
        // begin the scroll view
        scrollPosition_Player = GUI.BeginScrollView(scrollView, scrollPosition_Player, TotalDimensions, false, false);
        //-------------------------- LIST -----------------
        gui.DrawTexture(20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);

        gui.Label(55, 60, 250, 75, OpponentTeam[BatsManIndex].Name, 30, myOrangeColor);
        gui.Label(111, 116, 600, 75, (OpponentTeam[BatsManIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(111, 164, 600, 75, OpponentTeam[BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(111, 211, 600, 75, OpponentTeam[BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        gui.Label(618, 60, 250, 75, OpponentTeam[RunnerIndex].Name, 30, myOrangeColor);
        gui.Label(686, 116, 600, 75, (OpponentTeam[RunnerIndex].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label(686, 164, 600, 75, OpponentTeam[RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label(686, 211, 600, 75, OpponentTeam[RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor);

        gui.DrawTexture(19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            gui.Label(69, (i * 82) + 370, 250, 75, OpponentTeam[i].Name, 22, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(612, (i * 82) + 370, 200, 75, (OpponentTeam[i].batsManType == BATSMAN_TYPE.RH_BATSMAN) ? "Right" : "Left", 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(715, (i * 82) + 370, 200, 75, "" + OpponentTeam[i].BatsmanRuns, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));
            gui.Label(815, (i * 82) + 370, 200, 75, "" + OpponentTeam[i].BallsPlayed, 18, ((BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor));

            if (selectOpener && OpponentTeam[i].isAvailable && i != RunnerIndex && gui.Button(50, (i * 82) + 370 - 22, 860, 75, "", GUIStyle.none))
            {
                BatsMan_Selected_plate_y = (i * 82) + 370;
                BatsManIndex = i;
            }
            else if (OpponentTeam[i].isAvailable && BatsManIndex != i && gui.Button(50, (i * 82) + 370 - 22, 860, 75, "", GUIStyle.none))
            {
                Runner_Selected_plate_y = (i * 82) + 370;
                RunnerIndex = i;
            }
        }

        GUI.EndScrollView();
    }
}
