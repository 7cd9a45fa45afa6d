/*
 * Fills the result screen's labels once in Awake from the text table, the dungeon run data and the
 * user's current job, and joins the score and info lines for sharing. The info template and its
 * arguments depend on how the run ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverText : MonoBehaviour
{
	#region Serialize variable

	[SerializeField]
	private Text _scoreText;

	[SerializeField]
	private Text _infoText;

	[SerializeField]
	private Text _shareText;

	#endregion

	[SerializeField]
	public string ShareText {
		get {
			return _scoreText.text + "\n" + _infoText.text;
		}
	}

	private void Awake()
	{
		_shareText.text = SingletonExcelData<TextData>.Entity.Get("Share");

		_scoreText.text = "SCORE_" + DungeonData.HaveCoin;

		var jobName = SingletonExcelData<JobData>.Entity.GetName(SingletonJsonData<UserData>.Entity.CurrentJobKey);
		// The shown level is at least 1, so a job stored at level 0 displays as level 1.
		var level = Mathf.Max(SingletonJsonData<UserData>.Entity.GetLv(SingletonJsonData<UserData>.Entity.CurrentJobKey), 1);
		// Each result type picks its own template with its own argument count. Any other result
		// type leaves the info text as it was set in the scene.
		if (TmpData.Entity.ResultType == ResultType.GiveUp) {
			_infoText.text = string.Format(SingletonExcelData<TextData>.Entity.Get("GiveUpResult"),
										   jobName, level, DungeonData.CurrentHerarchyText, SingletonExcelData<EquipmentData>.Entity.GetName(DungeonData.EquipmentKey));
		} else if (TmpData.Entity.ResultType == ResultType.GameOver) {
			_infoText.text = string.Format(SingletonExcelData<TextData>.Entity.Get("GameOverResult"),
										   jobName, level, DungeonData.CurrentHerarchyText, DungeonData.EnemyNameOfBustPlayer,
										   SingletonExcelData<EquipmentData>.Entity.GetName(DungeonData.EquipmentKey));
		} else if (TmpData.Entity.ResultType == ResultType.Unacheved) {
			_infoText.text = string.Format(SingletonExcelData<TextData>.Entity.Get("UnachievedResult"),
										   jobName, level, DungeonData.CurrentHerarchyText);
		} else if (TmpData.Entity.ResultType == ResultType.GameClear) {
			_infoText.text = string.Format(SingletonExcelData<TextData>.Entity.Get("GameClearResult"),
										   jobName, level, SingletonExcelData<EnemyData>.Entity.GetName("Borudofu"));
		}
	}
}
