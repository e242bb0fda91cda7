using UnityEngine;

namespace Libnitin
{
	/// <summary>
	/// Watches for taps during a match; the pause menu stops its coroutines and clears checkTap
	/// before it leaves, so no pending tap reaches the next screen.
	/// </summary>
	public class TapControl : MonoBehaviour
	{
		/// <summary>
		/// This finds the instance in the scene on first use and caches it.
		/// </summary>
		public static TapControl SharedInstance
		{
			get
			{
				if (TapControl._instance == null)
				{
					TapControl._instance = (UnityEngine.Object.FindObjectOfType(typeof(TapControl)) as TapControl);
				}
				return TapControl._instance;
			}
		}

		private static TapControl _instance = null;

		public bool checkTap;
	}
}
