using UnityEngine;

/// <summary>
/// The prediction screen, where the player picks one cell of the ball grid (ThisBall).
/// </summary>
public class PredictionManager : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static PredictionManager SharedInstance
	{
		get
		{
			if (PredictionManager._instance == null)
			{
				PredictionManager._instance = (UnityEngine.Object.FindObjectOfType(typeof(PredictionManager)) as PredictionManager);
			}
			return PredictionManager._instance;
		}
	}

	private static PredictionManager _instance = null;

	/// <summary>
	/// Marks the ball cell at ballIndex as the chosen one. The cells (ThisBall) are this object's
	/// children; the others are unmarked, so one cell is chosen at a time.
	/// </summary>
	public void OnClickBallSelect(int ballIndex)
	{
		foreach (Transform child in transform)
		{
			ThisBall ball = child.GetComponent<ThisBall>();
			if (ball != null)
			{
				ball.isSelected = ball._ballIndex == ballIndex;
			}
		}
	}
}
