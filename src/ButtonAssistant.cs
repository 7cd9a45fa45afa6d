/*
 * Wraps a Unity Button with a click sound, press-down and press-up events raised through an
 * EventTrigger added on wake, and an optional repeating click while the button is held. Subclasses
 * hook the public events for press visuals and override Click and Update. The base Update keeps
 * the button disabled while a scene fade runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonAssistant : MonoBehaviour
{
    private Button _button;

    public bool Interactable
    {
        get
        {
            return _button.interactable;
        }
    }

    /// <summary>
    /// Each event starts with an empty handler, so it can be raised without a null check.
    /// </summary>
    public event System.Action OnClick = ()=>{};
    public event System.Action OnPressDown = ()=>{};
    public event System.Action OnPressUp = ()=>{};

    [SerializeField]
    private bool _isValidLongPress = false;
    private float _longPressTime = 0;
    /// <summary>
    /// _isPressing covers the time from pointer down to pointer up. _isLognPressing marks that this
    /// press has passed the 0.5 s hold threshold.
    /// </summary>
    private bool _isLognPressing = false;
    private bool _isPressing = false;

    virtual protected void Awake()
    {
        _button = GetComponent<Button>();

        _button.onClick.AddListener(Click);

        EventTrigger.Entry pressDown = new EventTrigger.Entry();
        pressDown.eventID = EventTriggerType.PointerDown;
        pressDown.callback.AddListener(
            (data)=>
            {
                PressDown();
            }
        );

        EventTrigger.Entry pressUup = new EventTrigger.Entry();
        pressUup.eventID = EventTriggerType.PointerUp;
        pressUup.callback.AddListener(
            (data)=>
            {
                PressUp();
            }
        );

        EventTrigger eventTrigger = gameObject.AddComponent<EventTrigger>();
        eventTrigger.triggers.Add(pressDown);
        eventTrigger.triggers.Add(pressUup);
    }

    virtual protected void Click()
    {
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Button", 0f, 1);
        OnClick();
    }

    private void PressDown()
    {
        // Presses on a non-interactable button are ignored; a release always ends the press.
        if(!Interactable)
        {
            return;
        }

        _longPressTime = 0;
        _isLognPressing = false;
        _isPressing = true;
        OnPressDown();
    }

    private void PressUp()
    {
        // This flag is cleared before the interactable check, so any release stops the long-press
        // repeat.
        _isPressing = false;
        if(!Interactable)
        {
            return;
        }

        OnPressUp();
    }

    virtual protected void Update()
    {
        SetInteractable(!SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading);
    }

    virtual protected void LateUpdate()
    {    
        // A repeat click needs an interactable button, long press enabled in the inspector, and a
        // pointer still held.
        if(!_button.interactable || !_isValidLongPress || !_isPressing)
        {
            return;
        }
    
        _longPressTime += Time.deltaTime;
    
        // The first repeat Click comes after 0.5 s of holding. After that the timer restarts at
        // zero, and Click fires each time it passes 0.05 s, so at about 0.0167 s a frame a repeat
        // fires roughly every third or fourth frame.
        if(!_isLognPressing && _longPressTime < 0.5f)
        {
            return;
        }
    
        _isLognPressing = true;
    
        if(_longPressTime > 0.05f)
        {
            _longPressTime = 0;
            Click();
        }
    }

    protected void SetInteractable(bool interactable)
    {
        // The Button is written only when the value changes, so calling this every frame does not
        // reassign its state.
        if(interactable == _button.interactable)
        {
            return;
        }

        _button.interactable = interactable;
    }
}
