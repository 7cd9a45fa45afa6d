/*
 * Level-up or unlock button for the centered job. Update recomputes the cost every frame and, from
 * it, sets the label, interactability and sprite. A click blocks input through JobSelecUIUnit, and
 * after a short delay LvUp plays the unlock or level-up feedback, raises the level, charges the
 * cost and refreshes the scroll UI.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class JobLvUpButtonAssistant : ChangeImageButtonAssistant
{
	#region Serialize variable

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Sprite _invalidSprite;

	#endregion

	private float _topPosY;
	private float _underPosY;
	/// <summary>
	/// Each Update overwrites this with the table cost for the centered job.
	/// </summary>
	private int _cost = 100;

	protected override void Awake()
	{
		base.Awake();

		_topPosY = _text.transform.localPosition.y + FontUtility.CurrentDiff;
		_underPosY = _topPosY - 8;
		_text.transform.SetLocalPositionY(_topPosY);

		OnPressDown += () => {
			if (Interactable) _text.transform.SetLocalPositionY(_underPosY);
		};
		OnPressUp += () => {
			_text.transform.SetLocalPositionY(_topPosY);
		};
	}

	protected override void Click()
	{
		base.Click();

		// The collider covers the delay before LvUp, which then restarts it for the length of the
		// sound it plays.
		SingletonMonoBehaviour<JobSelecUIUnit>.Instance.ShowCollider(1.0570068f);
		StartCoroutine(this.DelayMethod(0.06840816f, LvUp));
	}

	private void LvUp()
	{
		// Level 0 means the job is still locked. This purchase unlocks it with the treasure-box
		// sound and the lock removal instead of the level-up banner.
		if (SingletonJsonData<UserData>.Entity.GetLv(SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey) == 0) {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_OpenTreasureBox");
			SingletonMonoBehaviour<JobSelecUIUnit>.Instance.ShowCollider(AudioLength.SE_OPEN_TREASURE_BOX);
			SingletonMonoBehaviour<JobSelecUIUnit>.Instance.RemoveLock();
		} else {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_LvUp");
			SingletonMonoBehaviour<JobSelecUIUnit>.Instance.ShowCollider(AudioLength.SE_LV_UP);
			SingletonMonoBehaviour<LevelUpImage>.Instance.Play();
		}
		SingletonJsonData<UserData>.Entity.IncreaseLv(SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey);
		// Charges the _cost stored by the last Update; Update enables the button only when the
		// coins cover that cost.
		SingletonJsonData<UserData>.Entity.FluctuateCoin(-_cost);
		SingletonMonoBehaviour<JobSelectScroll>.Instance.UpdateUI();
	}

	protected override void Update()
	{
		_cost = SingletonExcelData<JobData>.Entity.GetLvUpCost(SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey);
		var isValidSell = SingletonJsonData<UserData>.Entity.HaveCoin >= _cost;
		var level = SingletonJsonData<UserData>.Entity.GetLv(SingletonMonoBehaviour<JobSelectScroll>.Instance.CurrentJobKey);
		// A table cost of 0 or less marks the maximum level.
		var isMax = _cost <= 0;

		if (isMax) {
			_text.text = SingletonExcelData<TextData>.Entity.Get("JobLvMax");
		} else if (level == 0) {
			_text.text = string.Format(SingletonExcelData<TextData>.Entity.Get("JobRelease"), _cost, 1);
		} else {
			_text.text = string.Format(SingletonExcelData<TextData>.Entity.Get("JobLvUp"), _cost, 1);
		}

		var isInteractable = !SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading && isValidSell && !isMax;
		SetInteractable(isInteractable);

		// The sprite and raised label are restored only when coming from the invalid look, so a
		// label lowered by a press is not pulled back up every frame.
		if (isValidSell && !isMax) {
			if (_image.sprite == _invalidSprite) {
				_image.sprite = _normalSprite;
				_text.transform.SetLocalPositionY(_topPosY);
			}
			_text.color = Color.black;
		} else {
			// When the cost is unaffordable or the level is maxed, the label rests midway between
			// the raised and pressed heights. For example, raised 10 and pressed 2 give (10 + 2) *
			// 0.5 = 6.
			_text.transform.SetLocalPositionY((_topPosY + _underPosY) * 0.5f);
			_image.sprite = _invalidSprite;
			_text.color = Color.white;
		}
	}
}
