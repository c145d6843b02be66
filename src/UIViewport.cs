using UnityEngine;

// This script will force this camera to show exactly the specified area of your world.

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose projection of topLeft and bottomRight sets this camera's viewport; Start falls
	/// back to Camera.main when it is left unassigned.
	/// </summary>
	public Camera sourceCamera;

	/// <summary>
	/// Transform that will be used as the top left corner of the screen.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Transform that will be used as the bottom right corner of the screen.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Camera's full size to start with.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = GetComponent<Camera>();

		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}

	/// <summary>
	/// Update the camera's parameters based on the transforms' world positions.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport in 0..1 screen fractions, measured from the bottom-left, so y starts at the
			// bottom-right corner. Example: corners at (100,700) and (500,300) on 1000x1000 give x
			// 0.1, y 0.3, width 0.4, height 0.4.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			float size = fullSize * rect.height;

			// Assigning only on change avoids rewriting the camera every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
