using UnityEngine;

public class FaceLoader : MonoBehaviour {
	public static FaceLoader instance;

	public void AddFacePlayer(int faceId) { }
	public Sprite GetPlayerface(int faceId) { return null; }
	public Texture2D GetPlayerfaceTexture(int faceId) { return null; }
	public Sprite GetPlayerShirt(int teamId, bool shiny) { return null; }
}
