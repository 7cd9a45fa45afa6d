// Stand-in for the Android Native plug-in's DefaultPreviewButton: a clickable object that raises
// ActionClick when it is clicked.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DefaultPreviewButton : MonoBehaviour, IPointerClickHandler
{
	public event Action ActionClick = delegate { };

	public void OnPointerClick(PointerEventData eventData)
	{
		ActionClick();
	}
}
