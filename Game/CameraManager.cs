using UnityEngine;

/// <summary>
/// Switches the in-match camera between its CAMERA_TYPES views.
/// </summary>
public class CameraManager : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static CameraManager SharedInstance
	{
		get
		{
			if (CameraManager._instance == null)
			{
				CameraManager._instance = (UnityEngine.Object.FindObjectOfType(typeof(CameraManager)) as CameraManager);
			}
			return CameraManager._instance;
		}
	}

	private static CameraManager _instance = null;

	/// <summary>
	/// The view the camera shows now.
	/// </summary>
	public CAMERA_TYPES currentCameraType;

	public void setCurrentCameraTypeTo(CAMERA_TYPES cameraType)
	{
		this.currentCameraType = cameraType;
	}
}
