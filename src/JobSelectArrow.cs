/*
 * Hides the left arrow on the first job page and the right arrow on the last, updating on every
 * center change.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobSelectArrow : MonoBehaviour
{
	#region Serialize variable

	[SerializeField]
	private Image _left;

	[SerializeField]
	private Image _right;

	#endregion
	
	void Awake () 
	{
		SingletonMonoBehaviour<JobSelectScroll>.Instance.OnChangeCenter += ChangeCenterPage;
	}

	private void ChangeCenterPage(JobSelectScrollParts parts)
	{
		_left.enabled = parts.No != 0;
		// The last page index is the job table's item count minus one, so 5 jobs give 4.
		_right.enabled = parts.No != (SingletonExcelData<JobData>.Entity.ItemList.Count - 1);
	}
}
