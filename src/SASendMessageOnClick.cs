/*
 * On click, calls MethodName on Reciver through SendMessage; no error occurs if no receiver
 * exists.
 */
using UnityEngine;

public class SASendMessageOnClick : SAOnClickAction {

	public GameObject Reciver;
	public string MethodName;
	
	protected override void OnClick() {
		Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
	}
}
