/*
 * Slides one line of dungeon info in from the left edge and back out, using a TweenPosition and a
 * four-value state. Repeated Show or Hide calls are ignored while the window is already in, or
 * heading to, that state. Tapping an open or opening window asks the owning DungeonInfoWindowSet
 * to hide all of its windows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 左上のdungeonに関する情報ウィンドウ
/// </summary>
public class DungeonInfoWindow : MonoBehaviour
{
    [SerializeField]
    private Text _text;

    private DungeonInfoWindowSet _dungeonInfoWindowSet;

    private enum State
    {
        Open,
        Opening,
        Hide,
        Hiding,
    }

    // ステート
    private State _state = State.Hide;

    // 移動のTween
    private TweenPosition _moveTween;

    // 外の座標
    public const float OUT_SIDE_X = -700.0f;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void Init(DungeonInfoWindowSet dungeonInfoWindowSet)
    {
        // Must run once before use: it stores the owning set and adds a new EventTrigger on each
        // call.
        _dungeonInfoWindowSet = dungeonInfoWindowSet;

        // タップしたら消す
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerUp;
        entry.callback.AddListener((data) => { PressUp(); });
        EventTrigger trigger = gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// タップされたら実行
    /// </summary>
    public void PressUp()
    {
        if (_state == State.Hide || _state == State.Hiding)
        {
            return;
        }

        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Button");
        _dungeonInfoWindowSet.Hide();
    }
    /// <summary>
    /// 移動する
    /// </summary>
    private void Move(Vector3 to)
    {
        // The tween is fetched and bound to FinishedMove on first use only.
        if (_moveTween == null)
        {
            _moveTween = GetComponent<TweenPosition>();
            EventDelegate.Set(_moveTween.onFinished, FinishedMove);
        }

        // 開始座標と終了座標の設定
        _moveTween.from = transform.localPosition;
        // Starting from the current position lets a Hide interrupt an opening slide without a
        // jump.
        _moveTween.to = to;

        // アニメーション再生
        _moveTween.ResetToBeginning();
        _moveTween.PlayForward();
    }

    /// <summary>
    /// 移動の終了時に実行
    /// </summary>
    private void FinishedMove()
    {
        if(_state == State.Opening)
        {
            _state = State.Open;
        }
        else if(_state == State.Hiding)
        {
            _state = State.Hide;
            // Deactivated only after the slide-out ends; Show reactivates it before sliding in.
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 開ける
    /// </summary>
    public void Show(string text)
    {
        if(_state == State.Open || _state == State.Opening)
        {
            return;
        }

        // A Show during Hiding is accepted and restarts the slide from the far left.
        _state = State.Opening;
        gameObject.SetActive(true);

        _text.text = text;

        // まず外に設定する
        transform.SetLocalPositionX(DungeonInfoWindow.OUT_SIDE_X);
        Vector3 localPosition = transform.localPosition;
        localPosition.x = 0.0f;
        Move(localPosition);
    }

    /// <summary>
    /// やめ
    /// </summary>
    public void Hide()
    {
        if (_state == State.Hide || _state == State.Hiding)
        {
            return;
        }

        _state = State.Hiding;
        Vector3 localPosition = transform.localPosition;
        localPosition.x = DungeonInfoWindow.OUT_SIDE_X;
        Move(localPosition);
    }
}
