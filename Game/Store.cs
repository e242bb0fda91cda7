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

	/// <summary>
	/// Each item is kept in PlayerPrefs under its own name: 1 unlocked (bought), else locked.
	/// </summary>
	public void UnLock(STORE item)
	{
		PlayerPrefs.SetInt(item.ToString(), 1);
	}

	/// <summary>
	/// A used item is locked again until it is bought anew.
	/// </summary>
	public void Lock(STORE item)
	{
		PlayerPrefs.SetInt(item.ToString(), 0);
	}

	public bool isUnLock(STORE item)
	{
		return PlayerPrefs.GetInt(item.ToString()) == 1;
	}
}
