using UnityEngine;

public class NetworkManager : MonoBehaviour {
	public const byte EMOJI_EVENT = 1;
	public static NetworkManager instance;

	public void SendMessageEv(EmojiMenuController.Emojis emoji) { }
}
