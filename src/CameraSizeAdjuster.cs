/*
 * Sets the orthographic camera size from the screen height each time the base adjuster runs. The
 * size is divided by _scaleRate; for example, 2 halves the size, so the scene looks twice as
 * large.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class CameraSizeAdjuster : UIAdjuster
{
	[SerializeField]
	private Single _scaleRate = 1.0f;

	protected override void OnValidate ()
	{
		// Kept at 0.001 or more because it is a divisor in AdjustUI.
		_scaleRate = Mathf.Max(0.001f, _scaleRate);

		base.OnValidate ();
	}

	protected override void AdjustUI ()
	{
		base.AdjustUI ();

		// 画面の高さで調整
		GetComponent<Camera>().orthographicSize = Screen.height / GameDataFormat.PIXELS_TO_UNITS / 2 / _scaleRate;
	}
}
