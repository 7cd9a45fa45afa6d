#if UNITY_ANDROID

using UnityEngine;

/// <summary>
/// The send type of RTM message
/// </summary>
public enum GP_RTM_MessageType {
	/// <summary>
	/// Reliable means the message will be resent if the underlying network library deems this necessary. Also, reliable messages are delivered in the order they were sent. Reliable messages have extra overhead vs unreliable messages, as the underlying networking transport will stop to re-order packets, and guarantee delivery.
	/// </summary>
	Reliable = 0, 
	/// <summary>
	/// Unreliable messages may arrive out of order, and also may not arrive at all. However, Unreliable messages are faster than reliable messages. Unreliable messages are best for constantly changing data, such as character movements, arrows fired, or anything in which you do not need to guarantee delivery, but you need it to arrive quickly. 
	/// </summary>
	Unreliable = 1
}

#endif
