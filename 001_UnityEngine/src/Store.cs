using UnityEngine;

/// <summary>
/// Keeps which STORE items the player has unlocked.
/// </summary>
public class Store : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static Store SharedInstance
	{
		get
		{
			if (Store._instance == null)
			{
				Store._instance = (UnityEngine.Object.FindObjectOfType(typeof(Store)) as Store);
			}
			return Store._instance;
		}
	}

	private static Store _instance = null;

	public void Lock(STORE item)
	{
	}

	public bool isUnLock(STORE item)
	{
		return false;
	}
}
