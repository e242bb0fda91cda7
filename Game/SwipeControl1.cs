using UnityEngine;

/// <summary>
/// Turns horizontal drags inside its rect into a value between 0 and maxValue: currentValue is the item reached, smoothValue eases towards it.
/// </summary>
public class SwipeControl1 : MonoBehaviour
{
	/// <summary>
	/// The newest one made: the help prefab's right after it is instantiated.
	/// </summary>
	public static SwipeControl1 SharedInstance
	{
		get
		{
			if (SwipeControl1._instance == null)
			{
				SwipeControl1._instance = (UnityEngine.Object.FindObjectOfType(typeof(SwipeControl1)) as SwipeControl1);
			}
			return SwipeControl1._instance;
		}
	}

	private static SwipeControl1 _instance = null;

	private void Awake()
	{
		SwipeControl1._instance = this;
	}

	private void Start()
	{
		if (!this.skipAutoSetup)
		{
			this.Setup();
		}
	}

	/// <summary>
	/// Sets the screen rect in which drags count.
	/// </summary>
	public void SetMouseRect(Rect rect)
	{
		this.mouseRect = rect;
	}

	/// <summary>
	/// Starts from startValue once the other settings are in place (the caller sets skipAutoSetup
	/// and calls this itself).
	/// </summary>
	public void Setup()
	{
		this.currentValue = this.startValue;
		this.smoothValue = this.currentValue;
	}

	/// <summary>
	/// A drag left moves on by one item per partWidth dragged; on release the value settles on the
	/// nearest item. A tap in the outer fifth of the rect steps one item that way, when
	/// clickEdgeToSwitch is set.
	/// </summary>
	private void Update()
	{
		// Screen positions count up from the bottom, the rect down from the top.
		Vector2 position = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0) && this.mouseRect.Contains(position))
		{
			this.isDragging = true;
			this.dragStartX = position.x;
			this.dragStartValue = this.currentValue;
		}
		if (!this.isDragging)
		{
			this.smoothValue = Mathf.Lerp(this.smoothValue, this.currentValue, Time.deltaTime * 10f);
			return;
		}
		float dragged = position.x - this.dragStartX;
		this.smoothValue = Mathf.Clamp(this.dragStartValue - dragged / this.partWidth, 0f, this.maxValue);
		if (Input.GetMouseButtonUp(0))
		{
			this.isDragging = false;
			this.currentValue = Mathf.RoundToInt(this.smoothValue);
			if (this.clickEdgeToSwitch && Mathf.Abs(dragged) < 10f)
			{
				if (position.x < this.mouseRect.x + this.mouseRect.width * 0.2f)
				{
					this.currentValue = Mathf.Clamp(this.currentValue - 1f, 0f, this.maxValue);
				}
				else if (position.x >= this.mouseRect.xMax - this.mouseRect.width * 0.2f)
				{
					this.currentValue = Mathf.Clamp(this.currentValue + 1f, 0f, this.maxValue);
				}
			}
		}
	}

	public bool skipAutoSetup;

	public bool clickEdgeToSwitch = true;

	public float maxValue;

	public float currentValue;

	public float startValue;

	/// <summary>
	/// The drag width, in pixels, that moves the value by one.
	/// </summary>
	public float partWidth = 480f;

	public float smoothValue;

	private Rect mouseRect = new Rect(0f, 0f, Screen.width, Screen.height);

	private bool isDragging;

	private float dragStartX;

	private float dragStartValue;
}
