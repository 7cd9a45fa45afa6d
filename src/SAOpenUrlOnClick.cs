/*
 * Opens the url field through Application.OpenURL whenever the relayed button click arrives.
 */
using UnityEngine;

public class  SAOpenUrlOnClick: SAOnClickAction {
	public string url;

	protected override void OnClick() {
		Application.OpenURL(url);
	}
}
