/*
 * Title button on job select, hidden whenever the artifact window or the level-reset window is not
 * closed.
 */
using UnityEngine.UI;

public class JobSelectToTitleButtonAssistant : ToTitleButtonAssistant
{
	protected override void Update()
	{
		base.Update();
		GetComponent<Image>().enabled = SingletonMonoBehaviour<ArtifactWindow>.Instance.State == WindowState.Close && SingletonMonoBehaviour<JobLvResetWindow>.Instance.State == WindowState.Close;
	}
}
