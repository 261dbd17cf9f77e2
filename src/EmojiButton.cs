/*
 * Unity component that holds which emoji value a button stands for.
 */
using UnityEngine;

public class EmojiButton : MonoBehaviour {

    public EmojiMenuController.Emojis emoji;

}
