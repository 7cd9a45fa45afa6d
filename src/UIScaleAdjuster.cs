/*
 * Scales a RectTransform up when the screen is wider than the reference size, by _scalingValue for
 * each unit of extra aspect. When IsIpad is true, it uses a fixed scale instead.
 */
using UnityEngine;
using System;

/// <summary>
/// 画面サイズに合わせて、キャラクターなどが写る枠の広さを調整。
/// </summary>
public class UIScaleAdjuster : UIAdjuster
{
	private RectTransform _rectTransform;

	/// <summary>
	/// 基準とする画面サイズでのタイプ。
	/// </summary>
	[SerializeField]
	private AspectRateType _baseAspectRateType = AspectRateType.iPhone4;

	/// <summary>
	/// 描画拡縮割合(1：通常の拡縮)
	/// </summary>
	[SerializeField]
	private Single _scalingValue;

	/// <summary>
	/// iPad用スケール
	/// </summary>
	[SerializeField]
	private Single _iPadScale = 1f;

	override protected void AdjustUI()
	{
		base.AdjustUI ();

		if(_rectTransform == null)
		{
			_rectTransform = GetComponent<RectTransform>();
		}

		Vector2 baseScreenSize = SCREEN_SIZE_640_960;

		if(_baseAspectRateType == AspectRateType.iPhone5)
		{
			baseScreenSize = SCREEN_SIZE_640_1136;
		}

		Single adjustRate = (1f / GetScreenSizeRate(baseScreenSize, false) - 1f);
		// The clamp keeps screens as tall as the reference, or taller, at scale 1. For example,
		// reference 640 by 960 on 1536 by 2048 gives 0.125, and a _scalingValue of 2 makes the
		// scale 1.25.
		adjustRate = Mathf.Max (adjustRate, 0);

		Single currentScale = 1f + _scalingValue * adjustRate;

		if(IsIpad())
		{
			currentScale = _iPadScale;
		}

		_rectTransform.localScale = new Vector3(currentScale, currentScale, currentScale);
	}
}
