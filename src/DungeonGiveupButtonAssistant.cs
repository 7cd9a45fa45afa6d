/*
 * Give-up button for the dungeon. It shows a localized label that moves down 8 units while
 * pressed. On click it hides the artifact window and, 0.4 seconds later, asks for confirmation in
 * the dungeon message window. Yes hides the message and discontinues the run through the continue
 * window; no only hides the message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Button))]
public class DungeonGiveupButtonAssistant : ChangeImageButtonAssistant
{
    [SerializeField]
    Text _text;

    protected override void Awake()
    {
        base.Awake();
        _text.text = SingletonExcelData<TextData>.Entity.Get("GiveUp");

        // The label's resting height is its layout height shifted by the current font's offset;
        // the pressed height is 8 units below that.
        var topPosY = _text.transform.localPosition.y + FontUtility.CurrentDiff;
        var underPosY = topPosY - 8f;
        _text.transform.SetLocalPositionY(topPosY);
        OnPressDown += ()=>
        {
            // The label only moves down while the button is interactable, but release always puts
            // it back.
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
    
    protected override void Click()
    {
        base.Click();

        Action yesAction = ()=>
        {
            SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide();
            SingletonMonoBehaviour<DungeonContinueWindow>.Instance.Discontinue(true);
        };
        Action noAction = () =>
        {
            SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Hide();
        };

        SingletonMonoBehaviour<ArtifactWindow>.Instance.Hide();
        // The delay runs as a coroutine on the message window, so its lifetime follows that window
        // rather than this button.
        SingletonMonoBehaviour<DungeonMessageWindow>.Instance.StartCoroutine (
            this.DelayMethod (0.4f, () => 
            {
                SingletonMonoBehaviour<DungeonMessageWindow>.Instance.Show (SingletonExcelData<TextData>.Entity.Get("CheckGiveUp"), SingletonExcelData<TextData>.Entity.Get("YES"),yesAction,
            SingletonExcelData<TextData>.Entity.Get("NO"),noAction);
            }));
    }
}
