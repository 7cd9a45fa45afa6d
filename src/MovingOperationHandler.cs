/*
 * Turns touch drags, arrow keys and long presses into a movement state and direction, exposed
 * through CurrentOperationType and CurrentDirection. Drags, including arrow keys replayed as
 * 10-unit drags, set Move and pick the direction from the larger axis. In UpdateState, a press or
 * Space held 0.3 seconds without moving shows the SteppingWindow and sets Wait, which the next
 * call turns into WaitAfter. WaitAfter ignores drags until release, then returns to None.
 */
using UnityEngine;

/// <summary>
/// 移動の操作をするハンドラー
/// </summary>
public class MovingOperationHandler : SingletonMonoBehaviour<MovingOperationHandler>
{
    // 操作の種類
    private OperationType _currentOperationType;
    // 操作の種類
    public OperationType CurrentOperationType
    {
        get { return _currentOperationType; }
    }
    // 方向
    [SerializeField]
    private DirectionType _currentDirection;
    // 方向
    public DirectionType CurrentDirection
    {
        get { return _currentDirection; }
    }

    // タップの時間
    private float _tapTime;

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <returns></returns>
    protected override void Init()
    {
        base.Init();

        // 依存関係
        SingletonMonoBehaviour<TouchEventHandler>.Instance.onEndPress += OnEndPress;
        SingletonMonoBehaviour<TouchEventHandler>.Instance.onDrag += OnDrag;
    }

    /// <summary>
    /// ステートの更新
    /// </summary>
    public void UpdateState()
    {
        // ステップ後は待機状態
        if (_currentOperationType == OperationType.Wait)
        {
            _tapTime = 0.0f;
            _currentOperationType = OperationType.WaitAfter;
        }
        // 待機状態後はタップを検知しつづける
        if (_currentOperationType == OperationType.WaitAfter)
        {
            // While the press continues, keyboard input and the tap timer are both skipped, so a
            // single hold steps only once.
            if (IsEnabledTap())
            {
                return;
            }
            // Once released, the state returns to None and the same call carries on, so
            // CalcTapTime hides the stepping window.
            _currentOperationType = OperationType.None;
        }

        // キーボード入力
        OperationInKeyboard();

        // タップ時間の計算
        CalcTapTime();
    }

    /// <summary>
    /// タップ時間の計算
    /// </summary>
    private void CalcTapTime()
    {
        if (!IsEnabledTap())
        {
            // タッチを離したら非表示
            SingletonMonoBehaviour<SteppingWindow>.Instance.Hide();

            _tapTime = 0.0f;
            return;
        }

        // 時間をためる
        _tapTime += UnityEngine.Time.deltaTime;
        // 時間経過したらステップ
        if (_tapTime >= 0.3f)
        {
            // Reached after 0.3 seconds of held time, summed from Time.deltaTime on each call; the
            // next UpdateState turns Wait into WaitAfter.
            SingletonMonoBehaviour<SteppingWindow>.Instance.Show();
            _currentOperationType = OperationType.Wait;
        }
    }

    /// <summary>
    /// タップが有効かチェック
    /// </summary>
    private bool IsEnabledTap()
    {
        // 移動中
        if (_currentOperationType == OperationType.Move)
        {
            // While moving no tap counts, so a drag never grows into a long press.
            return false;
        }

        // マウス押してる
        if (SingletonMonoBehaviour<TouchEventHandler>.Instance.IsPressing)
        {
            return true;
        }
        // スペースキー押してる
        if (Input.GetKey(KeyCode.Space))
        {
            return true;
        }

        return false;
    }

    // キーボード操作をしたか
    private bool _didKeyboardOperation;
    /// <summary>
    /// キーボード操作
    /// </summary>
    private void OperationInKeyboard()
    {
        // Only the first held arrow, in the order right, left, up, down, counts in a call.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            OnDrag(Vector3.right * 10.0f);
            _didKeyboardOperation = true;
            return;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            OnDrag(Vector3.left * 10.0f);
            _didKeyboardOperation = true;
            return;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            OnDrag(Vector3.up * 10.0f);
            _didKeyboardOperation = true;
            return;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            OnDrag(Vector3.down * 10.0f);
            _didKeyboardOperation = true;
            return;
        }

        // Releasing all arrows after holding one sends a single end-press, like lifting a finger
        // after a drag.
        if (_didKeyboardOperation)
        {
            OnEndPress();
            _didKeyboardOperation = false;
        }
    }

    /// <summary>
    /// ドラック離したときのイベント
    /// </summary>
    private void OnEndPress()
    {
        _currentOperationType = OperationType.None;
    }

    /// <summary>
    /// ドラック時のイベント
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        // 待機中
        if (_currentOperationType == OperationType.WaitAfter)
        {
            return;
        }

        // 小さいナミだは反応しない
        if (Mathf.Max(Mathf.Abs(delta.x), Mathf.Abs(delta.y)) < 4.0f)
        {
            return;
        }

        // Deltas whose larger axis is under 4 are dropped, so (3, 2) changes nothing; the
        // keyboard's 10-unit deltas always pass.
        _currentOperationType = OperationType.Move;

        // The larger axis wins and ties go vertical: (6, -9) gives Bottom and (5, 5) gives Top.
        if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
        {
            if (delta.x > 0.0f)
            {
                _currentDirection = DirectionType.Right;
            }
            else
            {
                _currentDirection = DirectionType.Left;
            }
        }
        else
        {
            if (delta.y > 0.0f)
            {
                _currentDirection = DirectionType.Top;
            }
            else
            {
                _currentDirection = DirectionType.Bottom;
            }
        }
    }
}
