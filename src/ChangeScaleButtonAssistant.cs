/*
 * While the button is pressed, shrinks it to 80% of the scale it woke with, and restores that
 * scale on release.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeScaleButtonAssistant : ButtonAssistant
{
    private Vector3 _initialScale = Vector3.one;

    protected override void Awake()
    {
        base.Awake();

        // This scale is read once. A release always sets it back; for example, 1.2 shrinks to 0.96
        // while pressed.
        _initialScale = transform.localScale;

        OnPressDown += ()=>
        {
            if(Interactable)
            {
                transform.localScale = _initialScale * 0.8f;
            }
        };

        OnPressUp += ()=>
        {
            transform.localScale = _initialScale;
        };
    }
}
