/*
 * Base for components that fit UI to the screen. AdjustUI runs on Awake and, outside play mode, on
 * each inspector change; the base version records the screen's width-to-height ratio. Subclasses
 * extend AdjustUI and compare the screen to a reference size through the static ratio helpers.
 */
using UnityEngine;
using System;

/// <summary>
/// UIをゲーム画面の要素に合わせて拡縮。
/// キャンバスなどCanvasScaleを持っている場合にはHorizontalまたは、Verticalにしてご利用を。
/// </summary>
[ExecuteInEditMode]
public class UIAdjuster : MonoBehaviour
{
	/// <summary>
	/// 画像作成のデフォルトサイズ
	/// </summary>
	private const Single SCREEN_SIZE_DEFULT_WIDTH = 640f;
	private const Single SCREEN_SIZE_DEFULT_HEIGHT = 960f;
	public static readonly Vector2 SCREEN_SIZE_DEFULT = new Vector2(SCREEN_SIZE_DEFULT_WIDTH, SCREEN_SIZE_DEFULT_HEIGHT);

	public static readonly Vector2 SCREEN_SIZE_640_960 = new Vector2(640, 960);

	public static readonly Vector2 SCREEN_SIZE_640_1136 = new Vector2(640f, 1136f);

    private Single _currentAspectRate;

    public Single CurrentAspectRate
    {
        get
        {
            return _currentAspectRate;
        }
    }

	protected enum AspectRateType
	{
        iPhone4,
        iPhone5,
	}

	virtual protected void Awake()
	{
        AdjustUI ();
	}

	virtual protected void OnValidate()
	{
        // In play mode, inspector edits do not re-run the adjustment; Awake does the single
        // play-time pass.
        if(Application.isPlaying)
        {
            return;
        }

        AdjustUI ();
	}

	/// <summary>
	/// Checks the device model string for a fixed substring.
	/// </summary>
	protected static Boolean IsIpad()
	{
		return SystemInfo.deviceModel.Contains ("iPad");
	}

    virtual protected void AdjustUI()
    {
        // Width over height; for example, 1080 by 1920 gives 0.5625.
        _currentAspectRate = (Single)Screen.width / (Single)Screen.height;
    }

    /// <summary>
    /// 画面に拡大比率を取得
    /// </summary>
    /// <returns>The screen size rate.</returns>
    /// <param name="defultScreenSize">Defult screen size.</param>
    /// <param name="isStandardHeight">Is standard height.</param>
	protected static Single GetScreenSizeRate(Vector2 defultScreenSize, Boolean isStandardHeight = false)
	{
		// The height-based form is the reciprocal of the width-based one. For reference 640 by 960
		// on a 1080 by 1920 screen, it gives 0.6667 / 0.5625 ≈ 1.185 by width and 1.5 / 1.778 ≈
		// 0.844 by height.
		if(isStandardHeight)
		{
			return (defultScreenSize.y / defultScreenSize.x) / ((Single)Screen.height / (Single)Screen.width);
		}
		else
		{
			return (defultScreenSize.x / defultScreenSize.y) / ((Single)Screen.width / (Single)Screen.height);
		}
	}
    /// <summary>
    /// Width-based rate against the 640 by 960 default size.
    /// </summary>
    public static Single GetScreenSizeRate()
    {
        return GetScreenSizeRate (SCREEN_SIZE_DEFULT, false);
    }

    protected static Single GetScreenSizeRateDistance(Vector2 defultScreenSize)
    {
        // Returns the larger of the two aspect differences. With 640 by 960 on 1080 by 1920, the
        // vertical one is 1.5 - 1.778 ≈ -0.278 and the horizontal one is 0.6667 - 0.5625 ≈ 0.104,
        // so 0.104 is returned.
        Single vertical = (defultScreenSize.y / defultScreenSize.x) - ((Single)Screen.height / (Single)Screen.width);
        Single horizontal = (defultScreenSize.x / defultScreenSize.y) - ((Single)Screen.width / (Single)Screen.height);

        return Mathf.Max(vertical, horizontal);
    }
}
