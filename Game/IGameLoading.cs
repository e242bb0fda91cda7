using UnityEngine;

/// <summary>
/// The loading indicator shown while the game waits for the server. The screens reach it through
/// _loadingmanager, which the loader in the scene sets when it wakes.
/// </summary>
public class IGameLoading : MonoBehaviour
{
	public static IGameLoading _loadingmanager = null;

	private bool isLoading = false;

	private bool isLoadingForIPL = false;

	private void Awake()
	{
		IGameLoading._loadingmanager = this;
	}

	public void SetLoader(bool show)
	{
		this.isLoading = show;
	}

	/// <summary>
	/// The IPL logout upload keeps its own flag, so the other screens' SetLoader(false) does not
	/// hide it.
	/// </summary>
	public void SetLoaderForIPL(bool show)
	{
		this.isLoadingForIPL = show;
	}

	private void OnGUI()
	{
		if (this.isLoading || this.isLoadingForIPL)
		{
			// Drawn over the screens (lower depth is on top), in the 960x640 layout.
			GUI.depth = -100;
			float scaleX = Screen.width / Constants.customWidth;
			float scaleY = Screen.height / Constants.customHeight;
			GUI.Label(new Rect(380f * scaleX, 300f * scaleY, 200f * scaleX, 40f * scaleY), "Loading...");
		}
	}
}
