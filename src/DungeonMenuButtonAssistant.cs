/*
 * Menu button that opens the artifact window for the current job on click.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class DungeonMenuButtonAssistant : ChangeImageButtonAssistant
{
    GameObject _collider;
    protected override void Awake()
    {
        base.Awake();
        _collider = transform.GetChild(0).gameObject;
    }


    protected override void Click()
    {
        base.Click();
        SingletonMonoBehaviour<ArtifactWindow>.Instance.Show(SingletonJsonData<UserData>.Entity.CurrentJobKey);
    }

    protected override void Update()
    {
        base.Update();
        // The first child object is active only while the turn manager waits for input, checked
        // every frame.
        _collider.SetActive(SingletonMonoBehaviour<TurnManager>.Instance.State == TurnManager.TurnState.InputWait);
    }
}
