/*
 * Scales the object uniformly so that its bounds width matches XMaxSize percent of the screen
 * width. This runs in Awake and, unless calulateStartOnly is set, on every FixedUpdate.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {

	public bool scaleDownOnly = false;
	public float XMaxSize = 10f;	
	
	public bool calulateStartOnly = false;
	
	void Awake() {
		Calculate();
	}
	

	void FixedUpdate () {
		if(!calulateStartOnly) {
			Calculate();
		}
	}
	
	public void Calculate() {
		Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);
	
		// For example, a 1280-pixel-wide screen with XMaxSize 10 gives 128.
		float Xmax = Screen.width / 100f * XMaxSize;
		
		// With scaleDownOnly set, objects narrower than the limit keep their size, while wider
		// ones still shrink.
		if(bounds.width < Xmax && scaleDownOnly) {
			return;
		}
		
		float delta = Xmax / bounds.width;  
		transform.localScale = transform.localScale * delta;
		
	
	}
		 	 
}
