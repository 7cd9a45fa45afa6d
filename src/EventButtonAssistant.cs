/*
 * Button whose label shows the OK text by default and drops 8 units while pressed if interactable.
 * After the base click it runs an optional ClickDelegate.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拡張したボタン
/// </summary>
[RequireComponent(typeof(Button))]
public class EventButtonAssistant : ChangeImageButtonAssistant
{
    public Text Text;
    public System.Action ClickDelegate;

    protected override void Awake()
    {
        base.Awake();
        Text.text = SingletonExcelData<TextData>.Entity.Get("OK");

        // ずらすY座標
        float topPosY = Text.transform.localPosition.y + FontUtility.CurrentDiff;
        // The label's resting height includes the font offset; a press moves it 8 lower and a
        // release restores it.
        float underPosY = topPosY - 8.0f;
        Text.transform.SetLocalPositionY(topPosY);
        OnPressDown += () =>
        {
            if (Interactable)
            {
                Text.transform.SetLocalPositionY(underPosY);
            }
        };
        OnPressUp += () =>
        {
            Text.transform.SetLocalPositionY(topPosY);
        };
    }

    /// <summary>
    /// クリックされた時の処理
    /// </summary>
    protected override void Click()
    {
        base.Click();
        if (ClickDelegate != null)
        {
            ClickDelegate();
        }
    }
}
