/*
 * Declares one parameterless leaderboard fetch whose void return leaves results to arrive another
 * way.
 */
using UnityEngine;

public interface IPLLeaderBoard {

	void GetIPlLeaderBoard ();
}
