using UnityEngine;

/// <summary>
/// Very simple script that maintains a camera's viewport based on two corner points' locations.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache references.
	/// </summary>

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Adjust the camera's viewport rectangle.
	/// </summary>

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the rect's bottom comes from bottomRight. Example: tl
			// (100,500), br (300,200) on 800x600 gives x 0.125, y 0.333, width 0.25, height 0.5.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Size follows the height fraction: fullSize 1 with height 0.5 gives 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
