using UnityEngine;

/// <summary>
/// Pages through the help screens of the Help prefab (Prefabs/ImageDisplay), driven by its SwipeControl1.
/// </summary>
[RequireComponent(typeof(SwipeControl1))]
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

	/// <summary>
	/// Draws the page that its SwipeControl1 has reached over the help screen: a batting page on
	/// the batting help (GameManager.helpCount 1), else a bowling page, with its number.
	/// </summary>
	private void OnGUI()
	{
		SwipeControl1 swipe = base.GetComponent<SwipeControl1>();
		int page = Mathf.Min((int)swipe.currentValue, this.totalScreens - 1);
		IMAGE_TYPE firstPage = (GameManager.SharedInstance.helpCount == 1) ? IMAGE_TYPE.TEX_HELP_BATTING_1 : IMAGE_TYPE.TEX_HELP_BOWLING_1;
		GUIManager.SharedInstance.DrawTexture(0f, 55f, 960f, 509f, (IMAGE_TYPE)((int)firstPage + page));
		GUIManager.SharedInstance.Label(430f, 570f, 100f, 40f, (page + 1) + " / " + this.totalScreens, 22, Color.white, TextAnchor.MiddleCenter);
	}
}
