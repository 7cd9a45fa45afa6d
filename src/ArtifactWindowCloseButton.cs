/*
 * Closes the artifact window on click. It replaces the base per-frame rule, so the button takes
 * input only while no scene fade runs and the window is open.
 */
using UnityEngine;

public class ArtifactWindowCloseButton : ButtonAssistant
{
    protected override void Click()
    {
        base.Click();

        SingletonMonoBehaviour<ArtifactWindow>.Instance.Hide();
    }

    protected override void Update()
    {
        bool isInteractable = !SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading 
            && SingletonMonoBehaviour<ArtifactWindow>.Instance.IsOpened;

        SetInteractable(isInteractable);
    }
}
