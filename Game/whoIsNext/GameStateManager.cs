using UnityEngine;

namespace whoIsNext
{
	/// <summary>
	/// The friend the player challenges; onChallengeClicked sends the challenge only when FriendID is
	/// set.
	/// </summary>
	public class GameStateManager
	{
		public static string FriendID = null;
	}
}
