using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 横方向にページ単位で止まるスクロール
/// </summary>
public class ScrollRectSnap : ScrollRect
{
	/// <summary>
	/// Number of pages; one page is the content width divided by this.
	/// </summary>
	public int horizontalPages = 1;

	public event Action<int> OnChangeCenterPage = (int page) => {};

	private bool _isDragging;
	private float _dragStartPointerX;
	private float _dragStartContentX;

	private float PageWidth {
		get { return content.sizeDelta.x / Mathf.Max(horizontalPages, 1); }
	}

	/// <summary>
	/// Centres the page at once and reports it, even when it is already the centre page.
	/// </summary>
	public void ChangeCenter(int page)
	{
		page = Mathf.Clamp(page, 0, horizontalPages - 1);
		content.SetLocalPositionX(-page * PageWidth);
		OnChangeCenterPage(page);
	}

	private void Update()
	{
		var isPressing = Input.touchCount > 0 || Input.GetMouseButton(0);
		if (isPressing && !_isDragging) {
			_isDragging = true;
			_dragStartPointerX = Input.mousePosition.x;
			_dragStartContentX = content.localPosition.x;
		} else if (isPressing) {
			// The content follows the pointer while dragging.
			content.SetLocalPositionX(_dragStartContentX + Input.mousePosition.x - _dragStartPointerX);
		} else if (_isDragging) {
			// ドラッグが終わったら中央に一番近いページに合わせる
			_isDragging = false;
			ChangeCenter(Mathf.RoundToInt(-content.localPosition.x / PageWidth));
		}
	}
}
