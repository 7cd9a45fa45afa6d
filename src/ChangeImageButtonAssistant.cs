/*
 * Adds handlers to the base press events in Awake, after the base has wired them. Press-down swaps
 * the Image to the pushed sprite while the button is interactable, and press-up sets the normal
 * sprite back.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeImageButtonAssistant : ButtonAssistant
{
    protected Image _image;

    [SerializeField]
    protected Sprite _normalSprite;
    [SerializeField]
    protected Sprite _pushSprite;

    protected override void Awake()
    {
        base.Awake();

        // An Image must be on the same object; subclasses also change this _image.
        _image = GetComponent<Image>();

        OnPressDown += ()=>
        {
            if(Interactable)
            {
                _image.sprite = _pushSprite;
            }
        };

        OnPressUp += ()=>
        {
            _image.sprite = _normalSprite;
        };
    }
}
