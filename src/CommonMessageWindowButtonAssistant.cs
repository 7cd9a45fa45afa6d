/*
 * The message window's button. It forwards clicks to ClickDelegate, lowers its label while
 * pressed, and takes input only while no fade runs and the message window is open.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class CommonMessageWindowButtonAssistant : ChangeImageButtonAssistant
{
    public Text Text;

    /// <summary>
    /// When this is null, a click only plays the base sound.
    /// </summary>
    public System.Action ClickDelegate;

    protected override void Awake()
    {
        base.Awake();

        // Without a Text, the label offset and its press handlers are skipped; the sprite swap
        // from the base still applies.
        if(Text == null)
        {
            return;
        }

        // CurrentDiff raises the label at rest, and a press lowers it by 8.
        float topPosY = Text.transform.localPosition.y + FontUtility.CurrentDiff;
        float underPosY = topPosY - 8;
        Text.transform.SetLocalPositionY(topPosY);

        OnPressDown += ()=>
        {
            if(Interactable)
            {
                Text.transform.SetLocalPositionY(underPosY);
            }
        };

        OnPressUp += ()=>
        {
            Text.transform.SetLocalPositionY(topPosY);
        };
    }

    protected override void Click ()
    {
        base.Click();

        if(ClickDelegate != null)
        {
            ClickDelegate();
        }
    }

    protected override void Update ()
    {
        bool isInteractable = !SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading 
            && SingletonMonoBehaviour<CommonMessageWindow>.Instance.IsOpened;

        SetInteractable(isInteractable);
    }
}
