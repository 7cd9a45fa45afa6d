// Stand-in for Unity's engine: UnityEngine.UI (Graphic, Text, Image, Selectable, Button, ScrollRect, GridLayoutGroup,
// BaseMeshEffect, VertexHelper, UIVertex); graphics keep state only.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		/// <summary>
		/// Empty here; Unity marks the mesh for rebuild, which then runs OnPopulateMesh and any
		/// mesh effects.
		/// </summary>
		public virtual void SetVerticesDirty() { }
		protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();
	}
	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite { get; set; }
		public Type type { get; set; }
		/// <summary>
		/// Empty here; Unity resizes the RectTransform to the sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public virtual bool IsInteractable() => interactable;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) onClick.Invoke(); }
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }

		// The layout pass: the active children, cell by cell in one row from the origin.
		void LateUpdate()
		{
			int i = 0;
			// Unity wraps cells into further rows within the rect and applies padding; this stub
			// never starts a second row.
			foreach (Transform child in transform) if (child.gameObject.activeSelf) child.localPosition = new Vector3((cellSize.x + spacing.x) * i++, 0, 0);
		}
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> stream = new List<UIVertex>();
		public void GetUIVertexStream(List<UIVertex> verts) { verts.Clear(); verts.AddRange(stream); }
		public void AddUIVertexTriangleStream(List<UIVertex> verts) => stream.AddRange(verts);
		public void Clear() => stream.Clear();
	}

	[ExecuteInEditMode]
	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic => GetComponent<Graphic>();
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
