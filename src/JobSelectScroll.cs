/*
 * Builds one page per job table row by cloning a template, sizes the snapping scroll content to
 * fit them, and reports the centered page through OnChangeCenter. After a short delay it centers
 * the user's saved job, and from then on centering an unlocked job saves it as the current job.
 * UpdateUI re-sends the current page so listeners refresh after data changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JobSelectScroll : SingletonMonoBehaviour<JobSelectScroll>
{
	#region Serialize variable

	[SerializeField]
	private GameObject _partsOrizinal;

	[SerializeField]
	private GameObject _content;

	#endregion

	/// <summary>
	/// Starts with an empty handler so it can be raised without a null check.
	/// </summary>
	public event Action<JobSelectScrollParts> OnChangeCenter = (JobSelectScrollParts a) => {};

	private List<JobSelectScrollParts> _partsList = new List<JobSelectScrollParts>();
	private bool _isCompletedCentering;
	private int _currentPartsNo;

	public string CurrentJobKey {
		get { return CenterParts.Key; }
	}

	public JobSelectScrollParts CenterParts {
		get { return _partsList [_currentPartsNo]; }
	}

	protected override void Init()
	{
		base.Init();

		GetComponent<ScrollRectSnap>().OnChangeCenterPage += OnChangeCenterPage;
		foreach (var item in SingletonExcelData<JobData>.Entity.ItemList) {
			CreateJobImage(item.DataList[JobDataKeyNo.KEY]);
		}
		// The template is destroyed only after every clone has been made from it.
		Destroy(_partsOrizinal);

		var grid = _content.GetComponent<GridLayoutGroup>();
		// Content width is cell width times page count, so 6 pages of 200-wide cells give 1200.
		_content.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.cellSize.x * _partsList.Count, grid.cellSize.y);
		GetComponent<ScrollRectSnap>().horizontalPages = _partsList.Count;

		// _isCompletedCentering stays false until this runs, so page changes before then never
		// overwrite the saved job.
		StartCoroutine (this.DelayMethod (0.01f, () => {
			GetComponent<ScrollRectSnap>().ChangeCenter(SingletonExcelData<JobData>.Entity.KeyToNo(SingletonJsonData<UserData>.Entity.CurrentJobKey));
			_isCompletedCentering = true;
		}));
	}

	private void CreateJobImage(string jobKey)
	{
		var parts = Instantiate(_partsOrizinal);
		parts.GetComponent<JobSelectScrollParts>().Init(_partsList.Count, jobKey, _content.transform);
		_partsList.Add(parts.GetComponent<JobSelectScrollParts>());
	}

	public void UpdateUI()
	{
		OnChangeCenterPage(_currentPartsNo);
	}

	private void OnChangeCenterPage(int pageNo)
	{
		_currentPartsNo = pageNo;
		// Locked jobs at level 0 can be viewed but are never saved as the current job.
		if (_isCompletedCentering && SingletonJsonData<UserData>.Entity.GetLv(CurrentJobKey) > 0) {
			SingletonJsonData<UserData>.Entity.CurrentJobKey = _partsList [_currentPartsNo].Key;
		}
		OnChangeCenter (_partsList [pageNo]);
	}
}
