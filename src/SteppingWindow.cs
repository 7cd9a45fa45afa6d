/*
 * Animates the step indicator image by its size. Show shrinks it from 32 to 17; it then pulses
 * between 17 and 19 until Hide grows it back to 32 and deactivates it. Sizes change by a fixed
 * amount per frame, not by elapsed time.
 */
using UnityEngine;

public class SteppingWindow : SingletonMonoBehaviour<SteppingWindow>
{
    [SerializeField]
    private GameObject _image;
    private RectTransform _rectTransform;

    private float _scale = MAX_SCALE;

    private const float MAX_SCALE = 32.0f;
    private const float MIN_SCALE = 17.0f;
    private const float POP_UP_SCALE = 19.0f;
    private const float CLOSE_SPEED = 2.0f;
    private const float POP_SPEED = 0.25f;

    private enum AnimationState
    {
        None,
        Close,
        PopUp,
        PopDown,
        Hide,
    }
    // アニメーションの状態
    private AnimationState _state;

    protected override void Init()
    {
        base.Init();
        _image.SetActive(false);
        _rectTransform = _image.GetComponent<RectTransform>();
    }

    /// <summary>
    /// 再生する
    /// </summary>
    public void Show()
    {
        // Show is ignored while animating, so repeated calls during a hold do not restart it; a
        // window that is still growing out can be shown again.
        if(_state != AnimationState.Hide && _state != AnimationState.None)
        {
            return;
        }

        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow");
        _image.SetActive(true);
        _state = AnimationState.Close;
        _scale = MAX_SCALE;
        _rectTransform.sizeDelta = new Vector2(_scale, _scale);
    }

    /// <summary>
    /// 停止する
    /// </summary>
    public void Hide()
    {
        // Hiding an idle window is harmless: the next Update finds the size already at 32,
        // deactivates the image and returns to None.
        _state = AnimationState.Hide;
    }

    private void Update()
    {
        if (_state == AnimationState.None)
        {
            return;
        }

        if(_state == AnimationState.Close)
        {
            // Steps of 2 take 32 down to 18 in seven frames, and the eighth is clamped to exactly
            // 17, so the equality check is reliable.
            _scale = Mathf.Max(_scale - CLOSE_SPEED, MIN_SCALE);
            if (_scale == MIN_SCALE)
            {
                _state = AnimationState.PopUp;
            }
        }
        else if (_state == AnimationState.Hide)
        {
            _scale = Mathf.Min(_scale + CLOSE_SPEED, MAX_SCALE);
            if(_scale == MAX_SCALE)
            {
                _state = AnimationState.None;
                _image.SetActive(false);
            }
        }
        else if(_state == AnimationState.PopUp)
        {
            // Steps of 0.25 take eight frames each way between 17 and 19.
            _scale = Mathf.Min(_scale + POP_SPEED, POP_UP_SCALE);
            if(_scale == POP_UP_SCALE)
            {
                _state = AnimationState.PopDown;
            }
        }
        else if(_state == AnimationState.PopDown)
        {
            _scale = Mathf.Max(_scale - POP_SPEED, MIN_SCALE);
            if (_scale == MIN_SCALE)
            {
                _state = AnimationState.PopUp;
            }
        }

        _rectTransform.sizeDelta = new Vector2(_scale, _scale);
    }
}
