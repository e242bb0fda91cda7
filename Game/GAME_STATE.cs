/// <summary>
/// The screens of the game; GameManager draws the screen of GameStates.currentState. LOADING comes
/// first, so a fresh start is in the loading screen. A member with a method name beside it is the
/// state of that screen method.
/// </summary>
public enum GAME_STATE
{
    LOADING,                // Loading
    SOUND_ONOFF,
    SPLASH_SCREEN,
    TRIBUTE_SCREEN,         // Tribute_Screen
    MAINMENU_FBLOGIN,
    CUSTOMLOGIN,
    SERVERSIGNUP,
    GRAND_OFFER_ADS_POPUP,
    GRAND_OFFER_POPUP,
    MAIN_MENU,
    ABOUT_US,
    HELP,
    SETTINGS,
    STORE,
    ACHIEVEMENTS,
    LEADERBOARD,
    T20_LEADERBOARD,
    INSUFFICIENT_POPUP,
    HIT_N_SCORE_SUB_MENU,   // Hit_N_Score_Sub_Menu
    SPIN_TO_WIN,
    SELECT_TEAM,
    SELECT_TEAM_TOUR,
    GROUP_POINTS_TABLE,
    TOUR_TEAMS_MATCH,
    OTHER_SELECTIONTOUR,
    TERMS_QUICK_CHALLENGES, // Terms_Quick_Challenges
    SUB_CHALLANGES_ONE,
    SUB_CHALLANGES_TWO,
    SUB_CHALLANGES_THREE,
    COMPLETE_PREVIOUS_QUICK_CHALLANGES,
    QUICK_CHALLANGES_LOAD,
    TERMS,
    REWARDHALL,
    WEEKLY_TOURNAMENT,
    IPL_TOURNAMENT,         // Ipl_Tournament
    GAMEDATASAVE_POPUP,
    SURE_QUIT_POPUP,        // Sure_Quit_Popup
    W_GAMEDATASAVE_POPUP,   // W_GameDataSave_Popup
    WEEKLY_SURE_QUIT_POPUP,
    IPL_GAMEDATASAVE_POPUP, // IPL_GameDataSave_Popup
    IPL_SURE_QUIT_POPUP,    // IPL_Sure_Quit_Popup
    LOGOUT_POPUP,           // LogOutPopUp
    GAME_CENTER,            // GameCenter
    MULTIPLAYER,            // MultiPlayer
    INGAME,
    START_BATSMAN_SELECT,   // StartBatsmanSelectScreen
    BATSMAN_SELECT,         // BatsmanSelectScreen
    CHOOSE_BOWLER,
    PAUSE_MENU,
    PAUSE_TO_MAIN_MENU,
    SCORE_BOARD,
}
