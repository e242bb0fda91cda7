/*
 * Keeps the player's career totals and saves or restores a match in progress, all through
 * PlayerPrefs. A match's run count is added to Total_Runs, which maps to a level from 1 to 15
 * through one fixed table held both in memory and in prefs. SaveData and W_SaveData turn settings,
 * selection indices and every team member into prefs entries, each member as one '-'-joined string
 * of 26 fields. GetData and W_GetData rebuild both teams with GetTeamInfo, copy the saved stats
 * over them, then switch the state to INGAME and load a scene. The leaderboard draw reads
 * LeaderBoardManager.playerdatalist and scrolls through TouchScroll.
 */
using UnityEngine;
using System;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Adds the finished match's runs to the career total: CurrentMatchRuns when the player batted,
    /// otherwise TargetRuns minus one (a TargetRuns of 151 adds 150). Call it once per match,
    /// before SetGameLevel or a save, or the total is counted twice or the level lags behind.
    /// </summary>
    public void GetTotalRuns_isBattingBowling()
    {
        if (isPlayerBatting)
            Total_Runs = Total_Runs + CurrentMatchRuns;
        else
            Total_Runs = Total_Runs + (TargetRuns-1);
    }
    /// <summary>
    /// Maps Total_Runs to Total_level in memory only. Bands are 100 runs wide up to 500, then 200
    /// wide up to 1500, then 300 wide up to 2700, and anything at or above 2700 is 15; e.g. 1250
    /// falls in [1100,1300) and gives level 9. Negative totals fall in the first branch and give
    /// level 1. GetTotal_Level repeats this table, so any change to a threshold must be made in
    /// both.
    /// </summary>
    public void SetGameLevel()
    {
        if (Total_Runs<100)
        {
            Total_level = 1;
        }
        else if (Total_Runs >=100 && Total_Runs<200)
        {
            Total_level = 2;
        }
        else if (Total_Runs >= 200 && Total_Runs < 300)
        {
            Total_level = 3;
        }
        else if (Total_Runs >= 300 && Total_Runs < 400)
        {
            Total_level = 4;
        }
        else if (Total_Runs >= 400 && Total_Runs < 500)
        {
            Total_level = 5;
        }
        else if (Total_Runs >= 500 && Total_Runs < 700)
        {
            Total_level = 6;
        }
        else if (Total_Runs >= 700 && Total_Runs < 900)
        {
            Total_level = 7;
        }
        else if (Total_Runs >= 900 && Total_Runs < 1100)
        {
            Total_level = 8;
        }
        else if (Total_Runs >= 1100 && Total_Runs < 1300)
        {
            Total_level = 9;
        }
        else if (Total_Runs >= 1300 && Total_Runs < 1500)
        {
            Total_level = 10;
        }
        else if (Total_Runs >= 1500 && Total_Runs < 1800)
        {
            Total_level = 11;
        }
        else if (Total_Runs >= 1800 && Total_Runs < 2100)
        {
            Total_level = 12;
        }
        else if (Total_Runs >= 2100 && Total_Runs < 2400)
        {
            Total_level = 13;
        }
        else if (Total_Runs >= 2400 && Total_Runs < 2700)
        {
            Total_level = 14;
        }
        else if (Total_Runs >= 2700)
        {
            Total_level = 15;
        }
        
    }
    /// <summary>
    /// Same level table as SetGameLevel, but the input is the Total_Runs stored in prefs, not the
    /// in-memory field, and the result is written to the "Total_level" key before being read back
    /// into Total_level. It overwrites the in-memory Total_Runs, so unsaved runs added by
    /// GetTotalRuns_isBattingBowling are dropped if this runs first.
    /// </summary>
    public void GetTotal_Level()
    {
        // GetInt returns 0 for a missing key, so a fresh install lands in the first band and gets
        // level 1.
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");
        if (Total_Runs < 100)
        {
            PlayerPrefs.SetInt("Total_level", 1);
        }
        else
        if (Total_Runs >= 100 && Total_Runs < 200)
        {
            PlayerPrefs.SetInt("Total_level", 2);
        }
        else if (Total_Runs >= 200 && Total_Runs < 300)
        {
            PlayerPrefs.SetInt("Total_level", 3);
        }
        else if (Total_Runs >= 300 && Total_Runs < 400)
        {
            PlayerPrefs.SetInt("Total_level", 4);
        }
        else if (Total_Runs >= 400 && Total_Runs < 500)
        {
            PlayerPrefs.SetInt("Total_level", 5);
        }
        else if (Total_Runs >= 500 && Total_Runs < 700)
        {
            PlayerPrefs.SetInt("Total_level", 6);
        }
        else if (Total_Runs >= 700 && Total_Runs < 900)
        {
            PlayerPrefs.SetInt("Total_level", 7);
        }
        else if (Total_Runs >= 900 && Total_Runs < 1100)
        {
            PlayerPrefs.SetInt("Total_level", 8);
        }
        else if (Total_Runs >= 1100 && Total_Runs < 1300)
        {
            PlayerPrefs.SetInt("Total_level", 9);
        }
        else if (Total_Runs >= 1300 && Total_Runs < 1500)
        {
            PlayerPrefs.SetInt("Total_level", 10);
        }
        else if (Total_Runs >= 1500 && Total_Runs < 1800)
        {
            PlayerPrefs.SetInt("Total_level", 11);
        }
        else if (Total_Runs >= 1800 && Total_Runs < 2100)
        {
            PlayerPrefs.SetInt("Total_level", 12);
        }
        else if (Total_Runs >= 2100 && Total_Runs < 2400)
        {
            PlayerPrefs.SetInt("Total_level", 13);
        }
        else if (Total_Runs >= 2400 && Total_Runs < 2700)
        {
            PlayerPrefs.SetInt("Total_level", 14);
        }
        else if (Total_Runs >= 2700)
        {
            PlayerPrefs.SetInt("Total_level", 15);
        }
        // Reading the stored value back keeps the field and the key equal after every call.
        Total_level = PlayerPrefs.GetInt("Total_level");
    }

    #region "Leaderboard"
    /// <summary>
    /// Draws the leaderboard rows as immediate-mode GUI, so it must run from an OnGUI pass every
    /// frame. Each row shows the name, runs, coins, a separator line and an optional picture,
    /// positioned by list index inside a scroll view.
    /// </summary>
    void DisplayLeaderBoard()
    {
        textStyle.fontSize = 24;
        textStyle.normal.textColor = Color.white;

        // Touch input is applied before BeginScrollView so the new scroll offset is used in this
        // frame's draw.
        TouchScroll();
        gui.BeginGroup(33f, 201f, 861f, 300f, string.Empty);
        // The visible area is 861 by 800 inside a 300-high group, while the content height is
        // Count*125; rows are placed 61.49 apart, so 10 entries give content 1250 high while the
        // rows only reach about 615.
        scrollPosition_leaderboard = GUI.BeginScrollView(new Rect(0, 0, 861f, 800f), scrollPosition_leaderboard, new Rect(0, 0, 861f, (LeaderBoardManager.playerdatalist.Count * 125)), string.Empty, GUIStyle.none);

        for (int i = 0; i < LeaderBoardManager.playerdatalist.Count; i++)
        {
            // Entries with an empty name are skipped but still keep their slot, because the row
            // offset is computed from i, not from the number of rows drawn.
            if (LeaderBoardManager.playerdatalist[i].Usename == string.Empty)
                continue;

            // Caps the list at indices 0 to 99, so at most 100 rows are drawn even if the list is
            // longer.
            if (i >= 100)
                break;

            // The loader is hidden only once a row with a name is reached, so an empty list or one
            // with only unnamed entries leaves it in its prior state.
            IGameLoading._loadingmanager.SetLoader(false);


            textStyle.alignment = TextAnchor.UpperLeft;

            // Each row gets its own group offset by i*61.49, so row 3 sits at y of about 184.47
            // and all label rectangles below are relative to that row.
            GUI.BeginGroup(new Rect(0, i * 61.489998f, 960f, 640f));
            GUI.Label(new Rect(135.06f, 1.5299997f, 100f, 100f), LeaderBoardManager.playerdatalist[i].Usename.Truncate(15), textStyle);

            textStyle.alignment = TextAnchor.MiddleCenter;
            // With MiddleCenter in a 100-high rect starting at -35.28, the text's centre lands at
            // y 14.72, in line with the name drawn from the top at 1.53.
            GUI.Label(new Rect(615.59f, -35.28f, 100f, 100f), LeaderBoardManager.playerdatalist[i].coins, textStyle);

            textStyle.alignment = TextAnchor.MiddleCenter;
            GUI.Label(new Rect(414.28f, -35.28f, 100f, 100f), LeaderBoardManager.playerdatalist[i].runs.ToString(), textStyle);
            // The 3-pixel separator at y 46.37 sits below the text and above the next row at
            // 61.49.
            gui.DrawTexture(0f, 46.37f, 860f, 3f, IMAGE_TYPE.TEX_LEADERBOARD_LINE);

            // The picture may be null until it has been filled in, so rows without one are drawn
            // with no image rather than failing.
            if (LeaderBoardManager.playerdatalist[i].userPic != null)
            {
                GUI.DrawTexture(new Rect(60.8f, -0.9000001f, 40f, 40f), LeaderBoardManager.playerdatalist[i].userPic);
            }

            GUI.EndGroup();
        }

        // End calls must mirror the begin calls in reverse order: scroll view first, then the
        // outer group, and each row's GUI.EndGroup before the next row.
        GUI.EndScrollView();
        gui.EndGroup();
    }
    #endregion
    /// <summary>
    /// Turns single-finger drags into leaderboard scrolling by changing scrollPosition_leaderboard
    /// directly.
    /// </summary>
    void TouchScroll()
    {
        if (Input.touchCount == 0) return;
        // Only the first touch is read; other fingers are ignored.
        UnityEngine.Touch currentTouch = Input.touches[0];
        if (currentTouch.phase == TouchPhase.Began)
        {
            // On touch-down the touched row is recorded in selected_PlayerBowling and any scroll
            // velocity is zeroed; the velocity is set to zero on Began, Canceled and Ended and
            // never raised here.
            selected_PlayerBowling = TouchToRowIndex_PlayerBowling(currentTouch.position);
            scroll_velocity = 0f;
        }
        else if (currentTouch.phase == TouchPhase.Canceled)
        {
            scroll_velocity = 0f;
        }
        else if (currentTouch.phase == TouchPhase.Moved)
        {
            // The drag delta is scaled by 0.02*190 = 3.8, so a 10-pixel upward move (positive y in
            // Unity screen coordinates) moves the scroll offset down the content by 38.
            scrollPosition_leaderboard.y += (currentTouch.deltaPosition.y * 0.02f) * 190;
        }
        else if (currentTouch.phase == TouchPhase.Ended)
        {
            scroll_velocity = 0f;
        }
    }




    /// <summary>
    /// Saves a normal match in progress. Settings and career totals go to unprefixed keys, match
    /// setup and every team member go to keys starting with DataPrefix, and both weekly and IPL
    /// resume flags are cleared so that only this save is marked current. GetData is the reader.
    /// </summary>
    private void SaveData()
    {
        // Stored inverted: soundCount 1 is saved as 0, and GetData turns 0 back into soundCount 1,
        // so the two must change together.
        PlayerPrefs.SetInt("soundON", soundCount == 1 ? 0 : 1);
        // Saved as cameraCount+1; GetData does not read this key and builds isBackview from the
        // in-memory cameraCount instead.
        PlayerPrefs.SetInt("cameraCount", cameraCount + 1);
        PlayerPrefs.SetInt("controlCount", controlCount);
        PlayerPrefs.SetInt("commentaryON", commentraryCount == 1 ? 0 : 1);
        // The coin total is stored under "Initial_coin", the same name W_SaveData uses with a "W"
        // or "IPL" prefix.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);

        PlayerPrefs.SetInt("Total_PowerUp", Total_PowerUp);
        PlayerPrefs.SetInt("Total_Runs", Total_Runs);

        PlayerPrefs.SetString("Bat0", Bat0);
        PlayerPrefs.SetString("Bat1", Bat1);
        PlayerPrefs.SetString("Bat2", Bat2);


        // The team indices are copied from the prefs keys without "SET", not from the
        // playerTeamIndex fields, so those keys must already hold the current choice.
        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndexSET", PlayerPrefs.GetInt(DataPrefix + "playerTeamIndex"));
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndexSET", PlayerPrefs.GetInt(DataPrefix + "opponentTeamIndex"));
        PlayerPrefs.SetInt(DataPrefix + "GroundIndexSET", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "DifficultyIndexSET", DifficultyIndex);
        // Fun mode is saved under an unprefixed key, so it is shared by every DataPrefix; GetData
        // accepts it only when DataPrefix is "H".
        PlayerPrefs.SetInt("isFunModeSET", System.Convert.ToInt32(isFunMode));
        PlayerPrefs.SetInt(DataPrefix + "BatsmanIndexSET", BatsManIndex);

        PlayerPrefs.SetInt(DataPrefix + "RunnerIndexSET", RunnerIndex);
        PlayerPrefs.SetInt(DataPrefix + "BowlerIndexSET", BowlerIndex);

        // Clearing both flags marks neither the weekly nor the IPL save as the one to resume.
        PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 0);
        PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 0);

        // Each member becomes 26 fields joined by '-': bools are written as "True"/"False" and
        // enums by name, which bool.Parse and the reader's switch accept. No field may contain '-'
        // (including a negative number or a name with a hyphen), or every later index shifts when
        // GetData splits the string.
        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            string playerinfo = "";
            playerinfo = PlayerTeam[i].batsManType + "-"
                       + PlayerTeam[i].PlayerId + "-"
                       + PlayerTeam[i].BatsmanRuns + "-"
                       + PlayerTeam[i].Centuries + "-"
                       + PlayerTeam[i].Half_Centuries + "-"
                       + PlayerTeam[i].Fours + "-"
                       + PlayerTeam[i].Sixes + "-"
                       + PlayerTeam[i].BallsPlayed + "-"
                       + PlayerTeam[i].isOut + "-"
                       + PlayerTeam[i].isAvailable + "-"
                       + PlayerTeam[i].Name + "-"
                       + PlayerTeam[i].outStatus + "-"
                       + PlayerTeam[i].BatsmanTypeLabel + "-"
                       + PlayerTeam[i].Run_Rate + "-"
                       + PlayerTeam[i].isRightHanded_Batsman + "-"
                       + PlayerTeam[i].BowlerBowlingType + "-"
                       + PlayerTeam[i].BowlerBowlingTypeLabel + "-"
                       + PlayerTeam[i].Wickets + "-"
                       + PlayerTeam[i].Maidens + "-"
                       + PlayerTeam[i].BowlerExtras + "-"
                       + PlayerTeam[i].BowlerRuns + "-"
                       + PlayerTeam[i].goodBallsThrown + "-"
                       + PlayerTeam[i].Overs + "-"
                       + PlayerTeam[i].Bowler_average + "-"
                       + PlayerTeam[i].OverCount + "-"
                       + PlayerTeam[i].isBowlerAvailable ;
            // The key is DataPrefix + "player" + PlayerId; the reader looks members up by list
            // position, so the two agree only while each PlayerId equals its index in PlayerTeam.
            PlayerPrefs.SetString(DataPrefix + "player" +(PlayerTeam[i].PlayerId)+ "", playerinfo);
        }
        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            string playerinfo = "";
            playerinfo = OpponentTeam[i].batsManType + "-"
                    + OpponentTeam[i].PlayerId + "-"
                    + OpponentTeam[i].BatsmanRuns + "-"
                    + OpponentTeam[i].Centuries + "-"
                    + OpponentTeam[i].Half_Centuries + "-"
                    + OpponentTeam[i].Fours + "-"
                    + OpponentTeam[i].Sixes + "-"
                    + OpponentTeam[i].BallsPlayed + "-"
                    + OpponentTeam[i].isOut + "-"
                    + OpponentTeam[i].isAvailable + "-"
                    + OpponentTeam[i].Name + "-"
                    + OpponentTeam[i].outStatus + "-"
                    + OpponentTeam[i].BatsmanTypeLabel + "-"
                    + OpponentTeam[i].Run_Rate + "-"
                    + OpponentTeam[i].isRightHanded_Batsman + "-"
                    + OpponentTeam[i].BowlerBowlingType + "-"
                    + OpponentTeam[i].BowlerBowlingTypeLabel + "-"
                    + OpponentTeam[i].Wickets + "-"
                    + OpponentTeam[i].Maidens + "-"
                    + OpponentTeam[i].BowlerExtras + "-"
                    + OpponentTeam[i].BowlerRuns + "-"
                    + OpponentTeam[i].goodBallsThrown + "-"
                    + OpponentTeam[i].Overs + "-"
                    + OpponentTeam[i].Bowler_average + "-"
                       + OpponentTeam[i].OverCount + "-"
                       + OpponentTeam[i].isBowlerAvailable;

            PlayerPrefs.SetString(DataPrefix + "opponent"+(OpponentTeam[i].PlayerId)+ "", playerinfo);
        }
        // The counts are saved, but GetData takes the team size from GetTeamInfo and does not read
        // them.
        PlayerPrefs.SetInt(DataPrefix + "PlayerCount", PlayerTeam.Count);
        PlayerPrefs.SetInt(DataPrefix + "OpponentCount", OpponentTeam.Count);
        PlayerPrefs.SetInt(DataPrefix + "OverChange", OverChange ? 1 : 0);
        // Set to 1 after every entry above has been written.
        PlayerPrefs.SetInt(DataPrefix + "FistSaveData", 1);

        // Only updates Total_level in memory; the level is not written to prefs here.
        SetGameLevel();
    }


    /// <summary>
    /// Restores a normal match saved by SaveData, then starts it. Order matters: flags are read
    /// first because they decide which teams and parameters apply, the teams are rebuilt by
    /// GetTeamInfo and only then overwritten with the saved stats, and the scene loads last.
    /// </summary>
    public void GetData()
    {
        // cameraCount is used as it is in memory; it is not read from prefs here.
        isBackview = cameraCount == 0 ? false : true;
        controlCount = PlayerPrefs.GetInt("controlCount", 1);
        // Inverse of SaveData's mapping: a stored 0 gives soundCount 1, and so does a missing key,
        // since GetInt returns 0.
        soundCount = PlayerPrefs.GetInt("soundON") == 0 ? 1 : 0;
        commentraryCount = PlayerPrefs.GetInt("commentaryON") == 0 ? 1 : 0;
        Bat0 = PlayerPrefs.GetString("Bat0");
        Bat1 = PlayerPrefs.GetString("Bat1");
        Bat2 = PlayerPrefs.GetString("Bat2");
        isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnlySET") == 0 ? false : true;
        isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnlySET") == 0 ? false : true;
        isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowlingSET") == 0 ? false : true;
        isPlayerBatting = PlayerPrefs.GetInt(DataPrefix + "isPlayerBattingSET") == 0 ? false : true;
        OverChange = PlayerPrefs.GetInt(DataPrefix + "OverChange") == 1 ? true : false;
        // Copies the saved batting side into the key without "SET" as well.
        PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", isPlayerBatting ? 1 : 0);

        ResetBannerFlags();

        isPlayingTournament = PlayerPrefs.GetInt("isPlayingTournamentSET") == 0 ? false : true;
        // A tournament save is honoured only when DataPrefix is "T"; with any other prefix the
        // flag is dropped and the normal team indices are used.
        if (isPlayingTournament)
        {
            if (!DataPrefix.Equals("T"))
            {
                isPlayingTournament = false;
            }
        }
        isPlayingWeekly_Tournament = false;
        PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
        isPlayingIPL = false;

        playerTeamIndex = PlayerPrefs.GetInt(DataPrefix + "playerTeamIndexSET");
        opponentTeamIndex = PlayerPrefs.GetInt(DataPrefix + "opponentTeamIndexSET");
        // Creates fresh team lists; the saved stats are written into these objects further down.
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        // Tournament teams replace the lists just built, and setTournamentParameters runs after
        // the teams exist.
        if (isPlayingTournament)
        {
            TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
            TournamentOppenentTeamIndex = PlayerPrefs.GetInt("TournamentOppenentTeamIndex");
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);

            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            setTournamentParameters();
        }

        isFunMode = PlayerPrefs.GetInt("isFunModeSET") == 0 ? false : true;
        // Fun mode stays on only with DataPrefix "H", which also decides that "FunGame" is loaded
        // at the end instead of "InGame".
        if (isFunMode)
        {
            if (!DataPrefix.Equals("H"))
            {
                isFunMode = false;
            }
            else
            {
                setFunModeParameters();
            }
        }

        BatsManIndex = PlayerPrefs.GetInt(DataPrefix + "BatsmanIndexSET");

        RunnerIndex = PlayerPrefs.GetInt(DataPrefix + "RunnerIndexSET");
        BowlerIndex = PlayerPrefs.GetInt(DataPrefix + "BowlerIndexSET");

        // Clears both resume flags again, so after a normal restore neither the weekly nor the IPL
        // save is marked current.
        PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 0);
        PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 0);

        // Only some fields are restored (name, batting runs, fours, sixes, balls, out and
        // available flags, out status, bowling type, wickets, maidens, bowler runs, good balls,
        // overs, over count, bowler availability). Every other field keeps the value GetTeamInfo
        // gave it.
        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            //batsManType + "-" + PlayerId + "-" + BatsmanRuns + "-" + Centuries + "-" + Half_Centuries + "-" + Fours + "-" + Sixes + "-" + BallsPlayed + "-" + isOut + "-" + isAvailable + "-" + Name + "-" + outStatus + "-" + BatsmanTypeLabel + "-" + Run_Rate + "-" + isRightHanded_Batsman + "-" + BowlerBowlingType + "-" + BowlerBowlingTypeLabel + "-" + Wickets + "-" + Maidens + "-" + BowlerExtras + "-" + BowlerRuns + "-" + goodBallsThrown + "-" + Overs + "-" + Bowler_average + "-" + OverCount + "-" + isBowlerAvailable
            string playerinfo = PlayerPrefs.GetString(DataPrefix + "player" + i + "");
            // With a missing key GetString returns an empty string, Split gives one element, and
            // reading [10] throws, which stops the method before the level loads; a non-numeric or
            // non-bool field throws from int.Parse or bool.Parse the same way.
            string[] _playerinfo = playerinfo.Split(new char[] { '-' });
            PlayerTeam[i].Name = _playerinfo[10];
            PlayerTeam[i].BatsmanRuns = int.Parse(_playerinfo[2]);
            PlayerTeam[i].Fours = int.Parse(_playerinfo[5]);
            PlayerTeam[i].Sixes = int.Parse(_playerinfo[6]);
            PlayerTeam[i].BallsPlayed = int.Parse(_playerinfo[7]);
            PlayerTeam[i].isOut = bool.Parse(_playerinfo[8]);
            PlayerTeam[i].isAvailable = bool.Parse(_playerinfo[9]);
            PlayerTeam[i].outStatus = _playerinfo[11];
            // Text at index 15 that matches no case leaves the type as NONE instead of failing.
            BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
            switch (_playerinfo[15])
            {
                case "FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "MEDIUM_FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "SPIN_BOWLER":
                    tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
                case "NONE":
                    tempBowlerType = BOWLER_TYPE.NONE;
                    break;
            }
            PlayerTeam[i].BowlerBowlingType = tempBowlerType;
            PlayerTeam[i].Wickets = int.Parse(_playerinfo[17]);
            PlayerTeam[i].Maidens = int.Parse(_playerinfo[18]);
            PlayerTeam[i].BowlerRuns = int.Parse(_playerinfo[20]);
            PlayerTeam[i].goodBallsThrown = int.Parse(_playerinfo[21]);
            PlayerTeam[i].Overs = int.Parse(_playerinfo[22]);
            PlayerTeam[i].OverCount = int.Parse(_playerinfo[24]);
            PlayerTeam[i].isBowlerAvailable = bool.Parse(_playerinfo[25]);
        }

        // Same reading as the player loop, with keys DataPrefix + "opponent" + i; the order in
        // which fields are set makes no difference.
        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            //batsManType + "-" + PlayerId + "-" + BatsmanRuns + "-" + Centuries + "-" + Half_Centuries + "-" + Fours + "-" + Sixes + "-" + BallsPlayed + "-" + isOut + "-" + isAvailable + "-" + Name + "-" + outStatus + "-" + BatsmanTypeLabel + "-" + Run_Rate + "-" + isRightHanded_Batsman + "-" + BowlerBowlingType + "-" + BowlerBowlingTypeLabel + "-" + Wickets + "-" + Maidens + "-" + BowlerExtras + "-" + BowlerRuns + "-" + goodBallsThrown + "-" + Overs + "-" + Bowler_average + "-" + OverCount + "-" + isBowlerAvailable
            string playerinfo = PlayerPrefs.GetString(DataPrefix + "opponent" + i + "");
            string[] _playerinfo = playerinfo.Split(new char[] { '-' });
            OpponentTeam[i].BatsmanRuns = int.Parse(_playerinfo[2]);
            OpponentTeam[i].Fours = int.Parse(_playerinfo[5]);
            OpponentTeam[i].Sixes = int.Parse(_playerinfo[6]);
            OpponentTeam[i].BallsPlayed = int.Parse(_playerinfo[7]);
            OpponentTeam[i].isOut = bool.Parse(_playerinfo[8]);
            OpponentTeam[i].isAvailable = bool.Parse(_playerinfo[9]);
            OpponentTeam[i].Name = _playerinfo[10];
            OpponentTeam[i].outStatus = _playerinfo[11];
            BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
            switch (_playerinfo[15])
            {
                case "FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "MEDIUM_FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "SPIN_BOWLER":
                    tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
                case "NONE":
                    tempBowlerType = BOWLER_TYPE.NONE;
                    break;
            }
            OpponentTeam[i].BowlerBowlingType = tempBowlerType;
            OpponentTeam[i].Wickets = int.Parse(_playerinfo[17]);
            OpponentTeam[i].Maidens = int.Parse(_playerinfo[18]);
            OpponentTeam[i].BowlerRuns = int.Parse(_playerinfo[20]);
            OpponentTeam[i].goodBallsThrown = int.Parse(_playerinfo[21]);
            OpponentTeam[i].Overs = int.Parse(_playerinfo[22]);
            OpponentTeam[i].OverCount = int.Parse(_playerinfo[24]);
            OpponentTeam[i].isBowlerAvailable = bool.Parse(_playerinfo[25]);
        }
        // Both the flag and the state are set before the scene load so they are already in place
        // when the new scene starts.
        IngameFlag = true;
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        if (isFunMode)
        {
            LoadLevel("FunGame");
        }
        else
            LoadLevel("InGame");
    }


    /// <summary>
    /// Saves a weekly or IPL match in progress. The branch is chosen by isPlayingIPL; for weekly
    /// play the prefix is "W". Keys have the same layout as SaveData, with postFix in place of
    /// DataPrefix, and the matching resume flag and popup flag are set last.
    /// </summary>
    private void W_SaveData()
    {

        // IPL and weekly keep power-ups under differently built names: "IPLTotal_PowerUp" versus
        // "W" + "PowerUp" = "WPowerUp", which W_GetData reads.
        string postFix = string.Empty;
        if (isPlayingIPL)
        {
            postFix = "IPL";
            PlayerPrefs.SetInt("IPLTotal_PowerUp", IPL_Total_PowerUp);
        }
        else
        {
            postFix = "W";
            PlayerPrefs.SetInt(postFix + "PowerUp", Weekly_Total_PowerUp);
        }
        // With postFix "W" these become "WInitial_coin", "WTotal_Runs" and "WTotal_level";
        // Total_level is saved as it stands, and SetGameLevel is not run first.
        PlayerPrefs.SetInt(postFix + "Initial_coin", Total_Coins);

        PlayerPrefs.SetInt(postFix + "Total_Runs", Total_Runs);
        PlayerPrefs.SetInt(postFix + "Total_level", Total_level);



        // Bat choices stay unprefixed, so normal, weekly and IPL saves share and overwrite the
        // same three keys.
        PlayerPrefs.SetString("Bat0", Bat0);
        PlayerPrefs.SetString("Bat1", Bat1);
        PlayerPrefs.SetString("Bat2", Bat2);

        // Unlike SaveData, the team indices come straight from the fields.
        PlayerPrefs.SetInt(postFix + "playerTeamIndexSET", playerTeamIndex);
        PlayerPrefs.SetInt(postFix + "opponentTeamIndexSET", opponentTeamIndex);
        PlayerPrefs.SetInt(postFix + "GroundIndexSET", GroundIndex);
        PlayerPrefs.SetInt(postFix + "DifficultyIndexSET", DifficultyIndex);
        PlayerPrefs.SetInt(postFix + "BatsmanIndexSET", BatsManIndex);

        PlayerPrefs.SetInt(postFix + "RunnerIndexSET", RunnerIndex);
        PlayerPrefs.SetInt(postFix + "BowlerIndexSET", BowlerIndex);

        // Same 26-field '-' format and PlayerId-based key as SaveData, so the same rule about '-'
        // inside fields applies.
        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            string playerinfo = "";
            playerinfo = PlayerTeam[i].batsManType + "-"
                       + PlayerTeam[i].PlayerId + "-"
                       + PlayerTeam[i].BatsmanRuns + "-"
                       + PlayerTeam[i].Centuries + "-"
                       + PlayerTeam[i].Half_Centuries + "-"
                       + PlayerTeam[i].Fours + "-"
                       + PlayerTeam[i].Sixes + "-"
                       + PlayerTeam[i].BallsPlayed + "-"
                       + PlayerTeam[i].isOut + "-"
                       + PlayerTeam[i].isAvailable + "-"
                       + PlayerTeam[i].Name + "-"
                       + PlayerTeam[i].outStatus + "-"
                       + PlayerTeam[i].BatsmanTypeLabel + "-"
                       + PlayerTeam[i].Run_Rate + "-"
                       + PlayerTeam[i].isRightHanded_Batsman + "-"
                       + PlayerTeam[i].BowlerBowlingType + "-"
                       + PlayerTeam[i].BowlerBowlingTypeLabel + "-"
                       + PlayerTeam[i].Wickets + "-"
                       + PlayerTeam[i].Maidens + "-"
                       + PlayerTeam[i].BowlerExtras + "-"
                       + PlayerTeam[i].BowlerRuns + "-"
                       + PlayerTeam[i].goodBallsThrown + "-"
                       + PlayerTeam[i].Overs + "-"
                       + PlayerTeam[i].Bowler_average + "-"
                       + PlayerTeam[i].OverCount + "-"
                       + PlayerTeam[i].isBowlerAvailable;

            PlayerPrefs.SetString(postFix + "player" + (PlayerTeam[i].PlayerId) + "", playerinfo);
        }
        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            string playerinfo = "";
            playerinfo = OpponentTeam[i].batsManType + "-"
                    + OpponentTeam[i].PlayerId + "-"
                    + OpponentTeam[i].BatsmanRuns + "-"
                    + OpponentTeam[i].Centuries + "-"
                    + OpponentTeam[i].Half_Centuries + "-"
                    + OpponentTeam[i].Fours + "-"
                    + OpponentTeam[i].Sixes + "-"
                    + OpponentTeam[i].BallsPlayed + "-"
                    + OpponentTeam[i].isOut + "-"
                    + OpponentTeam[i].isAvailable + "-"
                    + OpponentTeam[i].Name + "-"
                    + OpponentTeam[i].outStatus + "-"
                    + OpponentTeam[i].BatsmanTypeLabel + "-"
                    + OpponentTeam[i].Run_Rate + "-"
                    + OpponentTeam[i].isRightHanded_Batsman + "-"
                    + OpponentTeam[i].BowlerBowlingType + "-"
                    + OpponentTeam[i].BowlerBowlingTypeLabel + "-"
                    + OpponentTeam[i].Wickets + "-"
                    + OpponentTeam[i].Maidens + "-"
                    + OpponentTeam[i].BowlerExtras + "-"
                    + OpponentTeam[i].BowlerRuns + "-"
                    + OpponentTeam[i].goodBallsThrown + "-"
                    + OpponentTeam[i].Overs + "-"
                    + OpponentTeam[i].Bowler_average + "-"
                       + OpponentTeam[i].OverCount + "-"
                       + OpponentTeam[i].isBowlerAvailable;

            PlayerPrefs.SetString(postFix + "opponent" + (OpponentTeam[i].PlayerId) + "", playerinfo);
        }
        // As in SaveData, W_GetData does not read these counts.
        PlayerPrefs.SetInt(postFix + "PlayerCount", PlayerTeam.Count);
        PlayerPrefs.SetInt(postFix + "OpponentCount", OpponentTeam.Count);

        // Setting the resume flag and popup flag only after all data is written marks the save as
        // complete.
        if (isPlayingIPL)
        {
            PlayerPrefs.SetInt("IPL_TotalRuns", IPL_TotalRuns);
            PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 1);
        }
        else
        {
            PlayerPrefs.SetInt("WWeekly_Tournament_TotalRuns", Weekly_Tournament_TotalRuns);
            PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 1);
        }

    }

    /// <summary>
    /// Restores only the weekly save written by W_SaveData with postFix "W", forces the mode flags
    /// to weekly, rebuilds both teams, copies the saved stats onto them and loads "InGame". The IPL
    /// branch of W_SaveData is not read here.
    /// </summary>
    public void W_GetData()
    {
        ResetBannerFlags();
        Bat0 = PlayerPrefs.GetString("Bat0");
        Bat1 = PlayerPrefs.GetString("Bat1");
        Bat2 = PlayerPrefs.GetString("Bat2");

        // The prefix is fixed, so IPL keys are never read by this method.
        string postFix = "W";
        Weekly_Total_PowerUp = PlayerPrefs.GetInt(postFix + "PowerUp");
        // The weekly resume flag is set to 1 here before the match data has been read.
        PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 1);

        isPlayingIPL = false;
        isPlayingWeekly_Tournament = true;
        PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
        isFunMode = false;
        isPlayingTournament = false;

        // "W" + "Weekly_Tournament_TotalRuns" gives "WWeekly_Tournament_TotalRuns", the key
        // W_SaveData writes in its weekly branch.
        Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt(postFix + "Weekly_Tournament_TotalRuns");

        playerTeamIndex = PlayerPrefs.GetInt(postFix + "playerTeamIndexSET");
        opponentTeamIndex = PlayerPrefs.GetInt(postFix + "opponentTeamIndexSET");
        // Fresh team lists from the saved indices; the loops below overwrite part of each member.
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);


        BatsManIndex = PlayerPrefs.GetInt(postFix + "BatsmanIndexSET");

        RunnerIndex = PlayerPrefs.GetInt(postFix + "RunnerIndexSET");
        BowlerIndex = PlayerPrefs.GetInt(postFix + "BowlerIndexSET");

        // Keys are "W" + "player" + i by list index, while W_SaveData writes by PlayerId. The same
        // fields are restored as in GetData, and the same exceptions apply to a missing or
        // malformed string.
        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            //batsManType + "-" + PlayerId + "-" + BatsmanRuns + "-" + Centuries + "-" + Half_Centuries + "-" + Fours + "-" + Sixes + "-" + BallsPlayed + "-" + isOut + "-" + isAvailable + "-" + Name + "-" + outStatus + "-" + BatsmanTypeLabel + "-" + Run_Rate + "-" + isRightHanded_Batsman + "-" + BowlerBowlingType + "-" + BowlerBowlingTypeLabel + "-" + Wickets + "-" + Maidens + "-" + BowlerExtras + "-" + BowlerRuns + "-" + goodBallsThrown + "-" + Overs + "-" + Bowler_average + "-" + OverCount + "-" + isBowlerAvailable
            string playerinfo = PlayerPrefs.GetString(postFix + "player" + i + "");
            string[] _playerinfo = playerinfo.Split(new char[] { '-' });
            PlayerTeam[i].Name = _playerinfo[10];
            PlayerTeam[i].BatsmanRuns = int.Parse(_playerinfo[2]);
            PlayerTeam[i].Fours = int.Parse(_playerinfo[5]);
            PlayerTeam[i].Sixes = int.Parse(_playerinfo[6]);
            PlayerTeam[i].BallsPlayed = int.Parse(_playerinfo[7]);
            PlayerTeam[i].isOut = bool.Parse(_playerinfo[8]);
            PlayerTeam[i].isAvailable = bool.Parse(_playerinfo[9]);
            PlayerTeam[i].outStatus = _playerinfo[11];
            BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
            switch (_playerinfo[15])
            {
                case "FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "MEDIUM_FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "SPIN_BOWLER":
                    tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
                case "NONE":
                    tempBowlerType = BOWLER_TYPE.NONE;
                    break;
            }
            PlayerTeam[i].BowlerBowlingType = tempBowlerType;
            PlayerTeam[i].Wickets = int.Parse(_playerinfo[17]);
            PlayerTeam[i].Maidens = int.Parse(_playerinfo[18]);
            PlayerTeam[i].BowlerRuns = int.Parse(_playerinfo[20]);
            PlayerTeam[i].goodBallsThrown = int.Parse(_playerinfo[21]);
            PlayerTeam[i].Overs = int.Parse(_playerinfo[22]);
            PlayerTeam[i].OverCount = int.Parse(_playerinfo[24]);
            PlayerTeam[i].isBowlerAvailable = bool.Parse(_playerinfo[25]);
        }

        // Opponent stats come from "W" + "opponent" + i, parsed the same way.
        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            //batsManType + "-" + PlayerId + "-" + BatsmanRuns + "-" + Centuries + "-" + Half_Centuries + "-" + Fours + "-" + Sixes + "-" + BallsPlayed + "-" + isOut + "-" + isAvailable + "-" + Name + "-" + outStatus + "-" + BatsmanTypeLabel + "-" + Run_Rate + "-" + isRightHanded_Batsman + "-" + BowlerBowlingType + "-" + BowlerBowlingTypeLabel + "-" + Wickets + "-" + Maidens + "-" + BowlerExtras + "-" + BowlerRuns + "-" + goodBallsThrown + "-" + Overs + "-" + Bowler_average + "-" + OverCount + "-" + isBowlerAvailable
            string playerinfo = PlayerPrefs.GetString(postFix + "opponent" + i + "");
            string[] _playerinfo = playerinfo.Split(new char[] { '-' });
            OpponentTeam[i].BatsmanRuns = int.Parse(_playerinfo[2]);
            OpponentTeam[i].Fours = int.Parse(_playerinfo[5]);
            OpponentTeam[i].Sixes = int.Parse(_playerinfo[6]);
            OpponentTeam[i].BallsPlayed = int.Parse(_playerinfo[7]);
            OpponentTeam[i].isOut = bool.Parse(_playerinfo[8]);
            OpponentTeam[i].isAvailable = bool.Parse(_playerinfo[9]);
            OpponentTeam[i].Name = _playerinfo[10];
            OpponentTeam[i].outStatus = _playerinfo[11];
            BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
            switch (_playerinfo[15])
            {
                case "FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "MEDIUM_FAST_BOWLER":
                    tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "SPIN_BOWLER":
                    tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
                case "NONE":
                    tempBowlerType = BOWLER_TYPE.NONE;
                    break;
            }
            OpponentTeam[i].BowlerBowlingType = tempBowlerType;
            OpponentTeam[i].Wickets = int.Parse(_playerinfo[17]);
            OpponentTeam[i].Maidens = int.Parse(_playerinfo[18]);
            OpponentTeam[i].BowlerRuns = int.Parse(_playerinfo[20]);
            OpponentTeam[i].goodBallsThrown = int.Parse(_playerinfo[21]);
            OpponentTeam[i].Overs = int.Parse(_playerinfo[22]);
            OpponentTeam[i].OverCount = int.Parse(_playerinfo[24]);
            OpponentTeam[i].isBowlerAvailable = bool.Parse(_playerinfo[25]);
        }
        // Unlike GetData there is no fun-mode branch, so the weekly restore always loads "InGame".
        IngameFlag = true;
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        LoadLevel("InGame");
    }
}
