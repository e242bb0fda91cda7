using UnityEngine;

/// <summary>
/// Pages through the help screens of the Help prefab (Prefabs/ImageDisplay), driven by its SwipeControl1.
/// </summary>
public class ImageDisplay : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static ImageDisplay SharedInstance
	{
		get
		{
			if (ImageDisplay._instance == null)
			{
				ImageDisplay._instance = (UnityEngine.Object.FindObjectOfType(typeof(ImageDisplay)) as ImageDisplay);
			}
			return ImageDisplay._instance;
		}
	}

	private static ImageDisplay _instance = null;

	/// <summary>
	/// How many help screens there are to page through.
	/// </summary>
	public int totalScreens;
}
