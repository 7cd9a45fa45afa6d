using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 図鑑の項目の詳細ボタン
/// </summary>
[RequireComponent(typeof(Button))]
public class BookDetailButtonAssistant : ButtonAssistant
{
    /// <summary>
    /// Set by BookScrollParts for registered story rows; other rows hide the button instead.
    /// </summary>
    public System.Action ClickDelegate;

    protected override void Click()
    {
        base.Click();

        if (ClickDelegate != null)
        {
            ClickDelegate();
        }
    }
}
