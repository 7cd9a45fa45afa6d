/*
 * Singleton text label that animates an integer from its shown value toward a new target over
 * about 40 frames. SetValue, and the first UpdateValue, jump straight to the value. Later
 * UpdateValue calls set a per-frame step that Update adds until the target is reached or passed,
 * then snaps to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountUpLabel<T> : SingletonMonoBehaviour<T> where T : MonoBehaviourWithInit
{

    protected const double COUNT_UP_NUM = 40d;
    protected Text _text;

    protected double _countUpValue;
    protected int _viewValue;
    protected int _value;
    protected double _countValue;
    protected string _textFormat = "{0}";

    protected bool _needInitialized = true;

    protected override void Init()
    {
        base.Init();
        _text = GetComponent<Text>();
    }

    public virtual void SetValue(int value)
    {
        _needInitialized = false;
        _value = value;
        _viewValue = _value;
        _countValue = _value;
        SetText();
    }

    public virtual void UpdateValue(int value)
    {
        if(_needInitialized)
        {
            SetValue(value);
            return;
        }
        
        // A call during an animation first snaps to the previous target, then animates from there.
        _viewValue = _value;
        _countValue = _viewValue;
        // Example: going from 100 to 140 gives a step of 1.0 per frame; 100 to 110 gives 0.25, so
        // the number changes every fourth frame.
        _countUpValue = (value - _value) / COUNT_UP_NUM;
        _value = value;
        if(_viewValue == _value)
        {
            _viewValue = _value;
            SetText();
        }
    }

    void Update()
    {
        if(_viewValue == _value)
        {
            return;
        }

        _countValue += _countUpValue;
        _viewValue = (int)_countValue;
        // Once the running value passes the target in the step's direction, it is clamped to the
        // target so the shown number never overshoots.
        if(_countUpValue>0 && _countValue> _value||_countUpValue<0 && _countValue<_value)
        {
            _viewValue = _value;
            _countValue = _viewValue;
        }
        SetText();
    }

    protected virtual void SetText()
    {
        if(_text == null)
        {
            return;
        }
        _text.text = string.Format (_textFormat, _viewValue);
    }
}
