// Stand-in for the Android Native plug-in's GooglePlayConnection: signing in to Google Play always
// connects (printed) and reports success.
using System;
using UnityEngine;

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

	public void Connect()
	{
		Debug.Log("[Google Play] signed in");
		ActionConnectionResultReceived(new GooglePlayConnectionResult(true));
	}
}
