using System;
using UnityEngine;

/// <summary>
/// The game's GUI calls (GameManager's gui). Every rect is given in the 960x640 reference layout
/// (Constants.customWidth/customHeight) and scaled to the screen here; inside a group the rects
/// are relative to the group, as with GUI. Pictures come from Images.
/// </summary>
public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static GUIManager SharedInstance
	{
		get
		{
			if (GUIManager._instance == null)
			{
				GUIManager._instance = (UnityEngine.Object.FindObjectOfType(typeof(GUIManager)) as GUIManager);
			}
			return GUIManager._instance;
		}
	}

	private static GUIManager _instance = null;

	public delegate void Welcome();

	/// <summary>
	/// Called on every GUI pass while subscribed: the welcome banner after a login, which removes
	/// itself once it has slid in.
	/// </summary>
	public static event GUIManager.Welcome OnWelcome;

	/// <summary>
	/// Set when the back key (Escape) is pressed; the screens that handle it clear it.
	/// </summary>
	public bool isBackKeyPressed = false;

	/// <summary>
	/// Back key presses since a screen last cleared the count.
	/// </summary>
	public int backKeycount = 0;

	/// <summary>
	/// While set, the main menu's buttons do nothing.
	/// </summary>
	public bool store_popup_exit = false;

	private GUIStyle labelStyle;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.isBackKeyPressed = true;
			this.backKeycount++;
		}
	}

	private void OnGUI()
	{
		// The welcome banner lies over the screens and their popups (GameManager, -90 while one
		// shows), under the loader (-100).
		GUI.depth = -95;
		if (GUIManager.OnWelcome != null)
		{
			GUIManager.OnWelcome();
		}
	}

	private static float ScaleX
	{
		get { return Screen.width / Constants.customWidth; }
	}

	private static float ScaleY
	{
		get { return Screen.height / Constants.customHeight; }
	}

	private static Rect ScaledRect(float x, float y, float width, float height)
	{
		return new Rect(x * GUIManager.ScaleX, y * GUIManager.ScaleY, width * GUIManager.ScaleX, height * GUIManager.ScaleY);
	}

	/// <summary>
	/// A picture button: true on the pass the click lands on it. The normal picture is drawn, or the
	/// active one when showActive is set. A non-empty text is drawn on the picture. owner is the
	/// calling script's transform.
	/// </summary>
	public bool Button(float x, float y, float width, float height, IMAGE_TYPE normalImage, IMAGE_TYPE activeImage, bool showActive = false, Transform owner = null, string text = "")
	{
		Texture2D image = Images.GetImage(showActive ? activeImage : normalImage);
		if (string.IsNullOrEmpty(text))
		{
			return GUI.Button(GUIManager.ScaledRect(x, y, width, height), image, GUIStyle.none);
		}
		GUI.DrawTexture(GUIManager.ScaledRect(x, y, width, height), image);
		return GUI.Button(GUIManager.ScaledRect(x, y, width, height), text, GUIStyle.none);
	}

	/// <summary>
	/// A text button, drawn with style or the default button look.
	/// </summary>
	public bool Button(float x, float y, float width, float height, string text, GUIStyle style = null)
	{
		if (style == null)
		{
			return GUI.Button(GUIManager.ScaledRect(x, y, width, height), text);
		}
		return GUI.Button(GUIManager.ScaledRect(x, y, width, height), text, style);
	}

	/// <summary>
	/// A picture that flips value when clicked: onImage shows while value is set, offImage while it
	/// is not. Returns the new value.
	/// </summary>
	public bool ToggleButton(float x, float y, float width, float height, IMAGE_TYPE onImage, IMAGE_TYPE offImage, bool value, Transform owner)
	{
		return GUI.Toggle(GUIManager.ScaledRect(x, y, width, height), value, Images.GetImage(value ? onImage : offImage), GUIStyle.none);
	}

	public void Label(float x, float y, float width, float height, string text)
	{
		this.Label(x, y, width, height, text, 20, Color.white, TextAnchor.UpperLeft);
	}

	public void Label(float x, float y, float width, float height, string text, int fontSize)
	{
		this.Label(x, y, width, height, text, fontSize, Color.white, TextAnchor.UpperLeft);
	}

	public void Label(float x, float y, float width, float height, string text, int fontSize, Color color)
	{
		this.Label(x, y, width, height, text, fontSize, color, TextAnchor.UpperLeft);
	}

	public void Label(float x, float y, float width, float height, string text, int fontSize, Color color, TextAnchor anchor)
	{
		if (this.labelStyle == null)
		{
			this.labelStyle = new GUIStyle();
		}
		this.labelStyle.fontSize = (int)(fontSize * GUIManager.ScaleY);
		this.labelStyle.normal.textColor = color;
		this.labelStyle.alignment = anchor;
		GUI.Label(GUIManager.ScaledRect(x, y, width, height), text, this.labelStyle);
	}

	public void DrawTexture(float x, float y, float width, float height, IMAGE_TYPE image)
	{
		GUI.DrawTexture(GUIManager.ScaledRect(x, y, width, height), Images.GetImage(image));
	}

	public void DrawTexture(float x, float y, float width, float height, Texture2D image)
	{
		GUI.DrawTexture(GUIManager.ScaledRect(x, y, width, height), image);
	}

	/// <summary>
	/// Starts a group: what follows is drawn relative to it and clipped to it, until EndGroup.
	/// </summary>
	public void BeginGroup(float x, float y, float width, float height)
	{
		GUI.BeginGroup(GUIManager.ScaledRect(x, y, width, height));
	}

	/// <summary>
	/// Starts a group with text drawn in it; the game passes "".
	/// </summary>
	public void BeginGroup(float x, float y, float width, float height, string text)
	{
		GUI.BeginGroup(GUIManager.ScaledRect(x, y, width, height));
		if (!string.IsNullOrEmpty(text))
		{
			GUI.Label(GUIManager.ScaledRect(0f, 0f, width, height), text, GUIStyle.none);
		}
	}

	public void EndGroup()
	{
		GUI.EndGroup();
	}

	public string TextField(float x, float y, float width, float height, string text, GUIStyle style)
	{
		return GUI.TextField(GUIManager.ScaledRect(x, y, width, height), text, style);
	}

	public string PasswordField(float x, float y, float width, float height, string password, char maskChar, GUIStyle style)
	{
		return GUI.PasswordField(GUIManager.ScaledRect(x, y, width, height), password, maskChar, style);
	}

	/// <summary>
	/// A window drawn by func; returns its rect in screen pixels, as GUI.Window does.
	/// </summary>
	public Rect Window(int id, float x, float y, float width, float height, GUI.WindowFunction func, string text, GUIStyle style)
	{
		return GUI.Window(id, GUIManager.ScaledRect(x, y, width, height), func, text, style);
	}

	/// <summary>
	/// True when the current touch (else the mouse) lies in rect, given in the reference layout.
	/// Screen positions count up from the bottom, the layout down from the top.
	/// </summary>
	public bool Contains_POS(Rect rect)
	{
		Vector2 position;
		if (Input.touchCount > 0)
		{
			position = Input.touches[0].position;
		}
		else
		{
			position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		float x = position.x / GUIManager.ScaleX;
		float y = (Screen.height - position.y) / GUIManager.ScaleY;
		return x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
	}
}
