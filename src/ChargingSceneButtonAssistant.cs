/*
 * Adds a label offset on top of the sprite swap: the text moves down 8 units while pressed and
 * back up on release.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChargingSceneButtonAssistant : ChangeImageButtonAssistant
{
    [SerializeField]
    protected Text _text;
    [SerializeField]
    protected Sprite _invaildSprite;

    protected override void Awake()
    {
        base.Awake();

        // The resting position includes FontUtility.CurrentDiff; for example, y 10 with a diff of
        // 2 gives 12 at rest and 4 when pressed.
        float topPosY = _text.transform.localPosition.y + FontUtility.CurrentDiff;
        float underPosY = topPosY - 8;
        _text.transform.SetLocalPositionY(topPosY);

        OnPressDown += ()=>
        {
            if(Interactable)
            {
                _text.transform.SetLocalPositionY(underPosY);
            }
        };

        OnPressUp += ()=>
        {
            _text.transform.SetLocalPositionY(topPosY);
        };
    }
}
