/*
 * Base class for click behaviours: Awake subscribes the subclass's OnClick to a
 * DefaultPreviewButton on the same GameObject, when one exists.
 */
using UnityEngine;

public abstract class SAOnClickAction : MonoBehaviour {


	protected abstract void OnClick();
	
	
	private void Awake() {
		DefaultPreviewButton target = GetComponent<DefaultPreviewButton>();
		
		if(target != null) {
			target.ActionClick += OnClick;
		}
	}


}
