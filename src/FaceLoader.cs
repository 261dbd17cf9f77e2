/*
 * Loads player art from Resources when asked, as a Sprite or a Texture2D. The last instance to
 * wake is kept in instance and survives scene loads. Face 7 is looked up at Faces/7 before the
 * default. The goalkeeper shirt for team 3 is Shirts/Shirt_3_GK.
 */
using UnityEngine;

// Faces (Faces/<id>, else Faces/default) and shirts (Shirts/Shirt_<team>[_GK], null when missing) from Resources.
public class FaceLoader : MonoBehaviour {
	public static FaceLoader instance;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void AddFacePlayer(int faceId) {
		GetPlayerfaceTexture(faceId);
	}

	public Sprite GetPlayerface(int faceId) {
		Sprite face = Resources.Load<Sprite>("Faces/" + faceId);
		if (face == null) {
			face = Resources.Load<Sprite>("Faces/default");
		}
		return face;
	}

	public Texture2D GetPlayerfaceTexture(int faceId) {
		Texture2D face = Resources.Load<Texture2D>("Faces/" + faceId);
		if (face == null) {
			face = Resources.Load<Texture2D>("Faces/default");
		}
		return face;
	}

	public Sprite GetPlayerShirt(int teamId, bool goalkeeper) {
		return Resources.Load<Sprite>("Shirts/Shirt_" + teamId + (goalkeeper ? "_GK" : ""));
	}
}
