/*
 * Re-anchors this element for the game-clear screen and is marked to run in edit mode. It is
 * centred at y 32 when the rounded screen-size rate is at least 1, and otherwise anchored to the
 * bottom at y 512.
 */
using System;
using UnityEngine;

/// <summary>
/// ゲームクリアシーンのUI
/// </summary>
[ExecuteInEditMode()]
public class GameClearUIAdjuster : UIAdjuster
{
    protected override void AdjustUI()
    {
        base.AdjustUI();

        float shrinkRate = UIAdjuster.GetScreenSizeRate(UIAdjuster.SCREEN_SIZE_DEFULT);

        // 小数第一位に丸める
        shrinkRate = (float)Math.Round(shrinkRate, 1, MidpointRounding.AwayFromZero);
        // After rounding, 0.97 becomes 1.0 and takes the centred layout, while 0.93 becomes 0.9
        // and takes the bottom layout.
        var rectTransform = GetComponent<RectTransform>();

        // ディスプレイが長すぎたら中央に寄せる
        if (shrinkRate >= 1)
        {
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            // 位置の調整
            rectTransform.anchoredPosition = new Vector2(0, 32f);
        }
        // ディスプレイが適切の場合は下に持ってくる
        else
        {
            rectTransform.anchorMin = new Vector2(0.5f, 0f);
            rectTransform.anchorMax = new Vector2(0.5f, 0f);
            // 位置の調整
            rectTransform.anchoredPosition = new Vector2(0, 512f);
        }
    }
}
