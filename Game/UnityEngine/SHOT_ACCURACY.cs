/*
 * Declares shot accuracy grades ordered VERY_EARLY to VERY_LATE, with NONE last at 7.
 */
using UnityEngine.UI;
namespace UnityEngine
{
	public enum SHOT_ACCURACY
	{
		VERY_EARLY = 0,
		EARLY,
		GOOD_LEFT,
		PERFECT,
		GOOD_RIGHT,
		LATE,
		VERY_LATE,
		NONE,
	}
}
