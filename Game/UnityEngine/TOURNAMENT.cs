/*
 * Declares five tournament stages, valued from KNOCK_OUT_ROUND1 at 0 to FINAL at 4.
 */
using UnityEngine.UI;

namespace UnityEngine
{
	public enum TOURNAMENT
	{
		KNOCK_OUT_ROUND1 = 0,
		KNOCK_OUT_ROUND2,
		KNOCK_OUT_ROUND3,
		SEMI_FINAL,
		FINAL,
	}
	
}
