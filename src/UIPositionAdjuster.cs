/*
 * Places a RectTransform at a base anchored position plus a move distance. The move distance is
 * scaled by how far the screen's aspect differs from the chosen reference size. When IsIpad is
 * true, a separate fixed position is used instead.
 */
using UnityEngine;
using System;

/// <summary>
/// 画面サイズに合わせたUIの移動。
/// 設定したUIを、指定した移動幅分移動。
/// </summary>
public class UIPositionAdjuster : UIAdjuster {

	private RectTransform _rectTransform;

	/// <summary>
	/// 基準とする画面サイズでのタイプ。
	/// </summary>
	[SerializeField]
	private AspectRateType _baseAspectRateType = AspectRateType.iPhone4;

	/// <summary>
	/// 基準とする画面サイズでの（アンカー位置）
	/// </summary>
	[SerializeField]
	private Vector2 _baisisPos = Vector2.zero;

	/// <summary>
	/// 画面サイズに応じた移動幅
	/// </summary>
	[SerializeField]
	private Vector2 _moveDistance = Vector2.zero;

	/// <summary>
	/// iPadでの（アンカー位置）
	/// </summary>
	[SerializeField]
	private Vector2 _iPadBaisisPos = Vector2.zero;

	override protected void AdjustUI()
	{
		base.AdjustUI ();

		// The RectTransform is fetched on the first call, because AdjustUI can run from OnValidate
		// as well as from Awake.
		if(_rectTransform == null)
		{
			_rectTransform = GetComponent<RectTransform>();
		}
		Vector2 baseScreenSize = SCREEN_SIZE_640_960;

		if(_baseAspectRateType == AspectRateType.iPhone5)
		{
			baseScreenSize = SCREEN_SIZE_640_1136;
		}

		// This equals screen aspect over reference aspect, minus one. For 640 by 960 on 1080 by
		// 1920 it gives 0.84375 - 1 = -0.15625, so a move distance y of -100 yields base y + 15.6.
		Single adjustRate = (1f / GetScreenSizeRate(baseScreenSize, false) - 1f);

		// アンカー位置再調整
		Vector2 anchoredPos    = _rectTransform.anchoredPosition;
		Vector2 adjustBasePos  = _baisisPos;
		Vector2 adjustMoveDist = _moveDistance;

		if (IsIpad ()) {
			adjustBasePos = _iPadBaisisPos;
			// The move distance is dropped here, so the IsIpad position is used as it stands.
			adjustMoveDist = Vector2.zero;
		}

		anchoredPos.x = adjustBasePos.x + adjustMoveDist.x * adjustRate;
		anchoredPos.y = adjustBasePos.y + adjustMoveDist.y * adjustRate;

		_rectTransform.anchoredPosition = anchoredPos;
	}
}
