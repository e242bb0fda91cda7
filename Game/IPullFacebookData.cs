using UnityEngine;
/// <summary>
/// Interface for pulling facebook data
/// </summary>
public interface IPullFacebookData{

	void LoginSuccess ();

	void ReauthSuccess ();

	bool IsSessionValid();

	bool IsPermission(string[] permission);

	/// <summary>
	/// The second argument gives the request type for the first.
	/// </summary>
	void Request(string a,FacebookDataReciever.TypeOFRequest t);

	void GetLeaderBoard(string fbappid);
}
