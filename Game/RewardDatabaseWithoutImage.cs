using UnityEngine;

/// <summary>
/// The weekly score uploaded by SaveRewardDataToServer, as a JSON document found again by "id".
/// The upload is skipped while userName is empty.
/// </summary>
public class RewardDatabaseWithoutImage
{
	public string id = ConstantUserLogin.Uniqueid;
	public string userName = ConstantUserLogin.userName;
	public string typeOfLogin = string.Empty;
	public int rewardRun;
}
