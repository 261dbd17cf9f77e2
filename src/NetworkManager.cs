/*
 * Sends and receives emoji reactions as Photon events with code 1, carrying the emoji's name as
 * content.
 */
using System;
using UnityEngine;

// The match's messages to and from the rival's phone through Photon.
public class NetworkManager : MonoBehaviour {
	public const byte EMOJI_EVENT = 1;
	public static NetworkManager instance;

	void Awake() {
		instance = this;
		// Assigning replaces any earlier handler.
		PhotonNetwork.OnEventCall = OnEvent;
	}

	void OnDestroy() {
		PhotonNetwork.OnEventCall -= OnEvent;
	}

	public void SendMessageEv(EmojiMenuController.Emojis emoji) {
		PhotonNetwork.RaiseEvent(EMOJI_EVENT, emoji.ToString());
	}

	void OnEvent(byte code, object content) {
		EmojiMenuController.Emojis emoji;
		// Other codes, and names that don't parse to an emoji, are ignored.
		if (code == EMOJI_EVENT && Enum.TryParse((string)content, out emoji))
			EmojiMenuController.instance.ShowReceivedEmoji(emoji);
	}
}
