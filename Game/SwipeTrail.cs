/*
 * Moves a particle trail from a swipe's start point toward its end point, then destroys it.
 * setSwipeTrailEffect spawns the particle when none exists and converts both screen points to
 * world space. Update then eases the particle toward endPos while showTrailEffect stays set.
 * SharedInstance finds the scene's SwipeTrail on first use and caches it.
 */
using System;
using UnityEngine;

public class SwipeTrail : MonoBehaviour
{
	public static SwipeTrail SharedInstance
	{
		get
		{
			if (SwipeTrail._instance == null)
			{
				// The lookup runs only while the cache is null, so later calls skip the scene
				// search.
				SwipeTrail._instance = (UnityEngine.Object.FindObjectOfType(typeof(SwipeTrail)) as SwipeTrail);
			}
			return SwipeTrail._instance;
		}
	}

	private void Update()
	{
		if (!this.showTrailEffect || this.swipeMovingObject == null)
		{
			return;
		}
		// Each frame closes deltaTime*5 of the remaining gap. At 0.02 s per frame that is a tenth
		// of it, so the particle slows as it nears endPos.
		this.swipeMovingObject.position = Vector3.Lerp(this.swipeMovingObject.position, this.endPos, Time.deltaTime * 5f);
		// The value is recomputed from maxSize every frame, not accumulated. At about 0.033 s per
		// frame it stays near 0.97 of maxSize.
		this.swipeMovingObject.transform.GetComponent<ParticleAnimator>().sizeGrow = Mathf.Lerp(this.swipeMovingObject.transform.GetComponent<ParticleEmitter>().maxSize, 0f, Time.deltaTime * 2f);
		// Clearing the flag stops further movement. Unity's null check reports the destroyed
		// object as null, which lets a later call spawn a new trail.
		if (Vector3.Distance(this.swipeMovingObject.position, this.endPos) <= 1.2f)
		{
			this.showTrailEffect = false;
			UnityEngine.Object.Destroy(this.swipeMovingObject.gameObject, 0.3f);
		}
	}

	public void setSwipeTrailEffect(Vector2 StartPos, Vector2 EndPos, bool showFlag)
	{
		if (Application.isEditor && this.swipeMovingObject == null)
		{
			this.swipeMovingObject = (UnityEngine.Object.Instantiate(this.swipeParticle) as Transform);
			// Only the z of this projection is used. It gives both screen points the camera-space
			// depth of the world point (StartPos.x, StartPos.y, 0).
			Vector3 startOnScreen = this.TrailCamera.WorldToScreenPoint(StartPos);
			this.swipeMovingObject.position = this.TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x, StartPos.y, startOnScreen.z));
			this.endPos = this.TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x, EndPos.y, startOnScreen.z));
		}
		else if (this.swipeMovingObject == null)
		{
			this.swipeMovingObject = (UnityEngine.Object.Instantiate(this.swipeParticle) as Transform);
			Vector3 startOnScreen = this.TrailCamera.WorldToScreenPoint(StartPos);
			this.swipeMovingObject.position = this.TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x, StartPos.y, startOnScreen.z));
			this.endPos = this.TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x, EndPos.y, startOnScreen.z));
		}
		this.showTrailEffect = showFlag;
	}

	private static SwipeTrail _instance = null;

	public bool showTrailEffect;

	public Vector3 endPos;

	public Camera TrailCamera;

	public Transform swipeParticle;

	public Transform swipeMovingObject;
}
