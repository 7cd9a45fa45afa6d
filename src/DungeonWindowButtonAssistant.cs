/*
 * Button for the dungeon's message and continue windows: on click it runs an assigned delegate.
 * Each frame it is interactable only while no scene fade runs and its window is open. Non-message
 * buttons also stay disabled while the continue window plays a movie. An assigned Text rests at
 * the font offset and drops 8 units while pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Button))]
public class DungeonWindowButtonAssistant : ChangeImageButtonAssistant
{
    [SerializeField]
    private bool _isMeesageButton = true;
    public Text Text;
    public Action ClickDelegate;

    protected override void Awake()
    {
        base.Awake();
        // Without a label no press movement is set up.
        if(Text == null)
        {
            return;
        }
        var topPosY = Text.transform.localPosition.y + FontUtility.CurrentDiff;
        var underPosY = topPosY - 8f;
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
    
    protected override void Click()
    {
        base.Click();

        // With no delegate assigned, a click only runs the base behavior.
        if(ClickDelegate != null)
        {
            ClickDelegate();
        }
    }

    protected override void Update()
    {
        bool interactable = !SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading;
        if(_isMeesageButton)
        {
            interactable = interactable && SingletonMonoBehaviour<DungeonMessageWindow>.Instance.IsOpened;
        }
        else
        {
            interactable = interactable && SingletonMonoBehaviour<DungeonContinueWindow>.Instance.IsOpened &&
                !SingletonMonoBehaviour<DungeonContinueWindow>.Instance.IsPlayingMovie;
        }
        SetInteractable(interactable);
    }
}
