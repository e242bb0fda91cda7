/*
 * Lays out the transforms in obj as a horizontal carousel driven by a SwipeControl1. Start sizes
 * the control to one step per object, and OnGUI then places every object from the control's
 * smoothed value on each GUI pass. The truncated current value is published through a static
 * field. obj must hold at least one entry, since Start reads obj[0].
 */
using UnityEngine;

public class SwipeScrollableObjects : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
		this.xDist = this.maxXPos - this.minXPos;
		this.xDistFactor = 1f / this.xDist;
		if (!this.swipeCtrl)
		{
			this.swipeCtrl = base.gameObject.AddComponent<SwipeControl1>();
		}
		this.swipeCtrl.skipAutoSetup = true;
		this.swipeCtrl.clickEdgeToSwitch = false;
		this.swipeCtrl.SetMouseRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
		// One step per object: with 5 objects the control runs from 0 to 4.
		this.swipeCtrl.maxValue = (float)(this.obj.Length - 1);
		this.swipeCtrl.currentValue = this.swipeCtrl.maxValue;
		this.swipeCtrl.startValue = (float)Mathf.RoundToInt(this.swipeCtrl.maxValue * 0.5f);
		this.swipeCtrl.partWidth = (float)Screen.width / this.swipeCtrl.maxValue;
		this.swipeCtrl.Setup();
		this.swipeSmoothFactor = 1f / this.swipeCtrl.maxValue;
		this.rememberYPos = this.obj[0].position.y;
		this.swipeCtrl.currentValue = 1f;
	}

	private void OnGUI()
	{
		// Casting truncates, so a value of 2.7 publishes option 2.
		SwipeScrollableObjects.currentSelectedOption = (int)this.swipeCtrl.currentValue;
		for (int i = 0; i < this.obj.Length; i++)
		{
			// x equals minXPos + (i - smoothValue) * xDist / maxValue. With xDist 115, maxValue 2
			// and smoothValue 1, object 0 sits at minXPos - 57.5 and object 2 at minXPos + 57.5. Y
			// is kept, and z is -313 at the value, falling to -314 one step or more away.
			this.obj[i].transform.position = new Vector3(this.minXPos + (float)i * (this.xDist * this.swipeSmoothFactor) - this.swipeCtrl.smoothValue * this.swipeSmoothFactor * this.xDist, this.obj[i].transform.position.y, -313f + -Mathf.Clamp(Mathf.Abs((float)i - this.swipeCtrl.smoothValue), 0f, 1f));
		}
	}

	public Transform[] obj = new Transform[0];

	public SwipeControl1 swipeCtrl;

	public float minXPos;

	public float maxXPos = 115f;

	private float xDist;

	private float xDistFactor;

	private float swipeSmoothFactor = 1f;

	private float rememberYPos;

	public static int currentSelectedOption;
}
