/*
 * Moves an object to one of nine screen anchors, optionally inset by a pixel offset, while keeping
 * its distance from the camera. Every public overload forwards to DoScreenPlacement. When
 * arguments are omitted, the overloads fill in Vector2.zero for the offset and Camera.main for the
 * camera.
 */
using UnityEngine;

public enum ScreenPosition
{
	// The placement follows clockwise starting from upper left corner.
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Right,
	LowerRight,
	LowerMiddle,
	LowerLeft,
	Left,
	Middle,
}

public static class ScreenPlacementExtension
{
	public static void ScreenPlacement(this GameObject target, ScreenPosition position)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}

	/// <summary>
	/// For these Transform overloads, target.transform is the target itself.
	/// </summary>
	public static void ScreenPlacement(this Transform target, ScreenPosition position)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
	/// <summary>
	/// A value outside the nine enum members matches no case, so placementPosition stays
	/// Vector3.zero and the target moves to the world origin.
	/// </summary>
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		var placementPosition = Vector3.zero;
		
		// ScreenToWorldPoint takes z as distance from the camera. For a camera facing along z, a
		// camera at z -10 and a target at z 0 give 10, so the target keeps its depth.
		var distanceFromCamera = -renderingCamera.transform.position.z + target.position.z;

		switch (position)
		{
		case ScreenPosition.UpperLeft:
			// Offsets point inward from the named edges: x from the left or right edge, y from the
			// top or bottom. On an 800x600 screen, UpperLeft with (20, 30) gives screen point (20,
			// 570).
			placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCamera));
			break;
		case ScreenPosition.UpperMiddle:
				// In the middle column, x shifts right of centre; Screen.width / 2 is integer
				// division, so a width of 801 gives 400.
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCamera));
				break;
		case ScreenPosition.UpperRight:
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCamera));
				break;
					
		case ScreenPosition.Left:
			// In the middle row, a positive y moves the point down from the vertical centre.
			placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distanceFromCamera));
			break;
		case ScreenPosition.Middle:
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distanceFromCamera));
				break;
		case ScreenPosition.Right:
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distanceFromCamera));
				break;

		case ScreenPosition.LowerLeft:
			placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCamera));
			break;
		case ScreenPosition.LowerMiddle:
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCamera));
				break;
		case ScreenPosition.LowerRight:
				// For example, an 800x600 screen with offset (20, 30) gives screen point (780,
				// 30).
				placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCamera));
				break;

		}

		target.transform.position = placementPosition;
	}

}
