// Stand-in for the Android Native plug-in's PreviewScreenUtil: the screen rectangle (pixels) an object
// covers, taking the object as a one-unit square scaled by its transform.
using UnityEngine;

public static class PreviewScreenUtil
{
	public static Rect getObjectBounds(GameObject go)
	{
		Vector3 half = go.transform.localScale * 0.5f;
		Vector2 min = RectTransformUtility.WorldToScreenPoint(Camera.main, go.transform.position - half);
		Vector2 max = RectTransformUtility.WorldToScreenPoint(Camera.main, go.transform.position + half);
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
}
