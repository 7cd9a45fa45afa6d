/*
 * Opens a yes/no message window. If the window is not fully closed, the request is held until the
 * closing tween ends and is then replayed from FinishedTween; only the latest pending request is
 * kept.
 */
using System;
using UnityEngine;

/// <summary>
/// メッセージウィンドウ
/// </summary>
public class DungeonMessageWindow : DungeonWindow<DungeonMessageWindow>
{
    // ウィンドウを開く際に開いている場合はTweenが終わったらひらく
    private Action _nextShow;

    /// <summary>
    /// 開ける
    /// </summary>
    public void Show(string mainText, string yesText, Action yesAction, string noText, Action noAction)
    {
        // もうすでに開いていてたら閉まってから開く
        if (_state != WindowState.Close)
        {
            _nextShow = () =>
            {
                Show(mainText, yesText, yesAction, noText, noAction);
            };
            return;
        }
        // Cleared so a replayed request does not open the window again on its next close.
        _nextShow = null;

        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow", GameDataFormat.SE_OPEN_WINDOW_DELAY);

        _text.text = mainText;
        _leftButton.Text.text = yesText;
        _rightButton.Text.text = noText;
        _leftButton.ClickDelegate = yesAction;
        _rightButton.ClickDelegate = noAction;
        // A null noAction makes it a single-button window with the yes button centred; otherwise
        // the two buttons sit at -111.8 and 111.8.
        _rightButton.gameObject.SetActive(noAction != null);
        if (noAction == null)
        {
            _leftButton.transform.SetLocalPositionX(0.0f);
        }
        else
        {
            _leftButton.transform.SetLocalPositionX(-111.8f);
            _rightButton.transform.SetLocalPositionX(111.8f);
        }

        Open();
    }

    /// <summary>
    /// tweenの終了時に実行
    /// </summary>
    protected override void FinishedTween()
    {
        base.FinishedTween();
        if (_state != WindowState.Close || _nextShow == null)
        {
            return;
        }
        _nextShow();
    }
}
