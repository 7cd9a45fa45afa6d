/*
 * Share button on the result screen. It sends the result text with underscores replaced by spaces,
 * so "SCORE_120" is shared as "SCORE 120".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ShareButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	[SerializeField]
	private Text _text;

	[SerializeField]
	private GameOverText _gameOverText;

	#endregion

	protected override void Awake()
	{
		base.Awake();

		var topPosY = _text.transform.localPosition.y + FontUtility.CurrentDiff;
		var underPosY = topPosY - 8;
		_text.transform.SetLocalPositionY(topPosY);

		OnPressDown += () => {
			if (Interactable) _text.transform.SetLocalPositionY(underPosY);
		};
		OnPressUp += () => {
			_text.transform.SetLocalPositionY(topPosY);
		};
	}
	
	protected override void Click()
	{
		base.Click();

		// Only game-over and game-clear results are flagged as a high score; give-up and
		// unachieved results are not.
		var isHighScore = TmpData.Entity.ResultType.AnyEqual(ResultType.GameOver, ResultType.GameClear);
		SingletonMonoBehaviour<ShareManager>.Instance.Share(_gameOverText.ShareText.Replace("_", " "), isHighScore);
	}
}
