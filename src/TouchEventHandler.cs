/*
 * Polls mouse button 0 every frame. The frame the press starts only records the position, each
 * later held frame raises onDrag with the nonzero movement since the previous frame, and the
 * release frame raises onEndPress. Both events start with empty handlers, so raising them needs no
 * null check.
 */
using System;
using UnityEngine;

/// <summary>
/// タッチ（マウス）のイベントを通知するハンドラー
/// </summary>
public class TouchEventHandler : SingletonMonoBehaviour<TouchEventHandler>
{
    // 押している間のドラッグ（前フレームからの移動量）
    public event Action<Vector2> onDrag = delta => { };
    // 離したとき
    public event Action onEndPress = () => { };

    // 押しているか
    private bool _isPressing;
    public bool IsPressing
    {
        get { return _isPressing; }
    }

    // 前フレームの位置
    private Vector3 _lastPosition;

    private void Update()
    {
        // 押し始め
        if (!_isPressing && Input.GetMouseButton(0))
        {
            _isPressing = true;
            _lastPosition = Input.mousePosition;
            return;
        }

        if (!_isPressing)
        {
            return;
        }

        // 離した
        if (!Input.GetMouseButton(0))
        {
            _isPressing = false;
            onEndPress();
            return;
        }

        // ドラッグ
        Vector2 delta = Input.mousePosition - _lastPosition;
        _lastPosition = Input.mousePosition;
        if (delta != Vector2.zero)
        {
            onDrag(delta);
        }
    }
}
