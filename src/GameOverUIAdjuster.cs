using System;
using UnityEngine;

[ExecuteInEditMode]
public class GameOverUIAdjuster : UIAdjuster
{
	protected override void AdjustUI()
	{
		base.AdjustUI();

		var aspect = GetScreenSizeRate(SCREEN_SIZE_DEFULT);

		// Rounds to one decimal, so for example 0.96 becomes 1.0 and takes the centered layout,
		// while 0.94 becomes 0.9.
		aspect = (float)Math.Round(aspect, 1, MidpointRounding.AwayFromZero);
		var rectTransform = GetComponent<RectTransform>();

		if (aspect >= 1f)
		{
			rectTransform.anchorMin = new Vector2 (0.5f, 0.5f);
			rectTransform.anchorMax = new Vector2 (0.5f, 0.5f);
			rectTransform.anchoredPosition = new Vector2(0, 32f);
		}
		else
		{
			// Screens wider than 2:3 anchor to the top centre with a fixed downward offset instead of
			// the screen centre.
			rectTransform.anchorMin = new Vector2 (0.5f, 1f);
			rectTransform.anchorMax = new Vector2 (0.5f, 1f);
			rectTransform.anchoredPosition = new Vector2(0, -447.8f);
		}
	}
}
