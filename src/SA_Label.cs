/*
 * Reads and writes the text of TextMesh components on this GameObject or its children.
 */
using UnityEngine;

public class SA_Label : MonoBehaviour {



	public string text {
		get {
			if(gameObject == null) {
				return string.Empty;
			}
			
			// The getter reads only the first TextMesh found, while the setter below writes to
			// every one of them.
			TextMesh script = gameObject.GetComponentInChildren<TextMesh>();
			
			if(script != null) {
				return script.text;
			}
			
			return string.Empty;
		}
		
		set {
			if(gameObject == null) {
				return;
			}
			
			TextMesh[] comps = gameObject.GetComponentsInChildren<TextMesh>();
			
			foreach(TextMesh script in  comps) {
				if(script != null) {
					script.text =value;
				}
			}
		}
	}
}
