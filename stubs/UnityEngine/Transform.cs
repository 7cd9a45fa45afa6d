// Stand-in for Unity's engine: Transform and RectTransform (hierarchy, local/world position and scale; Euler angles kept, no rotation maths).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public Transform parent { get => _parent; set => SetParent(value, true); }
		public Transform root => _parent == null ? this : _parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}
		/// <summary>
		/// Ignores localEulerAngles, so unlike Unity a rotated parent never turns its children's
		/// points.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Vector3.Divide(p - position, lossyScale);

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == _parent) return;
			Vector3 pos = position, scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				localScale = p == null ? scale : Vector3.Divide(scale, p.lossyScale);
			}
			if (!gameObject.isAsset && was != gameObject.activeInHierarchy) EngineHost.ActivationChanged(gameObject, !was);
		}
		internal void DetachSilently() { _parent?.children.Remove(this); _parent = null; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				if (part == "") continue;
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		/// <summary>
		/// Does nothing for a root object, whereas Unity moves it last among the scene's roots.
		/// </summary>
		public void SetAsLastSibling() { if (_parent == null) return; _parent.children.Remove(this); _parent.children.Add(this); }

		// AddComponent<RectTransform> turns the Transform into a RectTransform in place, as in Unity.
		internal RectTransform ReplaceWithRect()
		{
			var r = new RectTransform { gameObject = gameObject, _parent = _parent, children = children, localPosition = localPosition, localScale = localScale, localEulerAngles = localEulerAngles, awoken = awoken };
			if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = r;
			foreach (var c in children) c._parent = r;
			gameObject.components[gameObject.components.IndexOf(this)] = r;
			gameObject.transform = r;
			destroyed = true;
			return r;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam != null ? cam.WorldToScreenPoint(worldPoint) : worldPoint;
	}
}
