/*
 * Declares stump animations for fast, spin and stumping cases, with NORMAL last at 10.
 */
using UnityEngine.UI;

namespace UnityEngine
{
	public enum STUMPS_ANIMATION
	{
		FAST_BALL_1 = 0,
		FAST_BALL_2,
		SPIN_BALL_1,
		SPIN_BALL_2,
		STUMPING_LEFT_1,
		STUMPING_LEFT_2,
		STUMPING_LEFT_3,
		STUMPING_RIGHT_1,
		STUMPING_RIGHT_2,
		STUMPING_RIGHT_3,
		NORMAL,
	}
}
