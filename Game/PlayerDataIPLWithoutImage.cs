using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's IPL day, as stored on the server in "&lt;date&gt;_IPLUSERDAILYDATA": the team, the
/// day's runs and the saved innings counters that InGamecontroller.LoadValueFromServer restores.
/// </summary>
public class PlayerDataIPLWithoutImage
{
	public string id = ConstantUserLogin.Uniqueid;
	public string userName = ConstantUserLogin.userName;
	public string registeredTeam = string.Empty;
	public string previousDayRegisteredTeam = string.Empty;
	public string typeOfLogin = string.Empty;
	public bool isUserRegistered;
	public int dailyRuns;
	public bool isPlayedCurrentT20;
	public bool isUserGetReward;

	// The IPL match in progress
	public int iplPowerUps;
	public int SelectedGroup;
	public int IPLgoodBallCnt;
	public int IPLisShowGameSaveDataPopup;
	public int IPLNoOfBallsThrown;
	public int IPLNoOfOversDone;
	public int IPLNoOfOversDoneSET;
	public int IPLWicketCount;
	public int IPLWicketCountSET;
	public List<int> IPLBallsTypeList = new List<int>();
	public int IPLBallsTypeListCount;
	public int IPLTotalGameExtrasSET;
	public int isTodayMatchLogin;
}
