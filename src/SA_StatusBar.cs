/*
 * Status bar whose title and shadow TextMesh always show the same text. The static text property
 * acts on the first SA_StatusBar found in the scene, returning empty or doing nothing when none
 * exists.
 */
using UnityEngine;

public class SA_StatusBar : MonoBehaviour {

	public TextMesh title;
	public TextMesh shadow;


	public void SetText(string text) {
		title.text 	= text;
		shadow.text = text;
	}



	public static string text {
		get {
			SA_StatusBar script = FindObjectOfType<SA_StatusBar>();
			if(script == null) {
				return string.Empty;
			}
			
			return script.title.text;
		}
		
		
		set {
			SA_StatusBar script = FindObjectOfType<SA_StatusBar>();
			if(script == null) {
				return;
			}
			
			script.SetText(value);
		}
		
	}
}
