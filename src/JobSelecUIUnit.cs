/*
 * Shows the centered job's name, info, level, HP, attack, lock and crown whenever the scroll
 * reports a new center. It also owns an input-blocking collider on a timer: ShowCollider starts or
 * replaces the countdown, and Update hides the collider once the countdown runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobSelecUIUnit : SingletonMonoBehaviour<JobSelecUIUnit>
{
	#region Serialize variable

	[SerializeField]
	private Text _jobNameText;

	[SerializeField]
	private Text _lvText;

	[SerializeField]
	private Text _hpText;

	[SerializeField]
	private Text _atkText;

	[SerializeField]
	private Text infoText;

	[SerializeField]
	private Image _lockImage;

	[SerializeField]
	private Image _crownImage;

	[SerializeField]
	private GameObject _collider;

	#endregion

	private string _beforeKey = string.Empty;
	private float _colliderDuraction;

	protected override void Init()
	{
		base.Init();

		SingletonMonoBehaviour<JobSelectScroll>.Instance.OnChangeCenter += ChangeCenterPage;

		_collider.SetActive(false);
	}

	private void Update()
	{
		// A non-positive duration means no countdown is running, so the collider is left as it is.
		if (_colliderDuraction <= 0) {
			return;
		}

		_colliderDuraction -= Time.deltaTime;

		_collider.SetActive(_colliderDuraction > 0);
	}

	private void ChangeCenterPage(JobSelectScrollParts parts)
	{
		var key = parts.Key;

		_jobNameText.text = SingletonExcelData<JobData>.Entity.GetName(key);
		infoText.text = SingletonExcelData<JobData>.Entity.GetInfo(key);

		var level = SingletonJsonData<UserData>.Entity.GetLv(key);
		// Locked jobs at level 0 still display level 1.
		_lvText.text = Mathf.Max(level, 1).ToString();

		_hpText.text = SingletonExcelData<JobData>.Entity.GetHP(key).ToString();
		_atkText.text = SingletonExcelData<JobData>.Entity.GetAtk(key).ToString();

		// The lock is reset only when the center moves to a different job. A refresh of the same
		// job during its unlock flashing leaves that animation running.
		if (key != _beforeKey) {
			_lockImage.GetComponent<FlashingAnimation>().enabled = false;
			_lockImage.enabled = level <= 0;
		}
		_crownImage.enabled = SingletonJsonData<UserData>.Entity.IsAllClear(key);
		_beforeKey = key;
	}

	public void RemoveLock()
	{
		// Starts the lock's FlashingAnimation; ChangeCenterPage disables it again on the next
		// change of job.
		_lockImage.GetComponent<FlashingAnimation>().Play(0.02f, 11, null);
	}

	public void ShowCollider(float duraction)
	{
		_colliderDuraction = duraction;
		_collider.SetActive(true);
	}
}
