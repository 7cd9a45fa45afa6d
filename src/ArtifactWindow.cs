/*
 * Shows a window of the artifacts the user holds for one job. The title text comes from text data,
 * and whether each slot is visible comes from user data.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArtifactWindow : SingletonWindow<ArtifactWindow>
{
	[SerializeField]
	private GameObject _artifactParent;

	protected override void Init()
	{
		base.Init();
		_text.text = SingletonExcelData<TextData>.Entity.Get("Artifact");
	}

	public void Show(string jobKey)
	{
		// The window opens and refreshes its slots only from a closed or closing state. A call
		// while it is already open leaves every slot as it was.
		if(_state == WindowState.Close || _state == WindowState.Closing)
		{
			Open();
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenWIndow", GameDataFormat.SE_OPEN_WINDOW_DELAY, 1);

            foreach(Transform child in _artifactParent.transform)
            {
                // Each child needs an Image whose sprite name is the artifact key that is checked
                // together with jobKey.
                child.gameObject.SetActive(SingletonJsonData<UserData>.Entity.HasArtifact(jobKey, child.GetComponent<Image>().sprite.name));
            }
		}
	}
}
