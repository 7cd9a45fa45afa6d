/*
 * Button with the same OK label and press-down label offset as EventButtonAssistant. Its click
 * sets the event key to AskedKing and loads the Event scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拡張したボタン
/// </summary>
[RequireComponent(typeof(Button))]
public class HowToPlayScrollViewButtonAssistant : ChangeImageButtonAssistant
{
    public Text Text;

    protected override void Awake()
    {
        base.Awake();
        Text.text = SingletonExcelData<TextData>.Entity.Get("OK");

        // ずらすY座標
        float topPosY = Text.transform.localPosition.y + FontUtility.CurrentDiff;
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

        // The key is set before the scene move; EventScrollSwitcher and EventScrollView read it to
        // pick what to show.
        TmpData.Entity.EventKey = "AskedKing";
        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Event", 999);
    }
}
