// Stand-in for Photon PUN classic: no network; raised events go nowhere, the host delivers the rival's events.
using System;
using UnityEngine;

public static class PhotonNetwork
{
	static bool messageQueueRunning = true;

	public static bool isMessageQueueRunning
	{
		get { return messageQueueRunning; }
		set { messageQueueRunning = value; Debug.Log("[Photon] isMessageQueueRunning = " + value); }
	}

	// Subscribed to by the game's NetworkManager; called by DeliverEvent.
	public static Action<byte, object> OnEventCall;

	public static void RaiseEvent(byte code, object content) { Debug.Log("[Photon] RaiseEvent " + code + " " + content); }

	// Host side: an event arriving from the rival's phone.
	public static void DeliverEvent(byte code, object content)
	{
		Debug.Log("[Photon] event received " + code + " " + content);
		if (OnEventCall != null) OnEventCall(code, content);
	}
}
