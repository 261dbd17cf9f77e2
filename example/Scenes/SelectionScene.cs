// The Selection scene, built in code as its scene file would hold it: the album above, the line-up below.
using UnityEngine;
using UnityEngine.UI;

public static class SelectionScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Selection", Build);
	}

	// The canvas, the back button and the album controller shared by Selection and Collection.
	public static albumController Album(int rows, float albumY)
	{
		Transform canvas = Make.Obj("Canvas", null, 360, 640).transform;
		canvas.gameObject.AddComponent<Canvas>();
		Make.Button("Volver", canvas, -300, 622, 100, 30, () => CargaInterescena.instance.cargaEscena("Home"));
		// Where a player's swipe over the album starts and ends.
		Make.Obj("AlbumLeft", canvas, -110, 622);
		Make.Obj("AlbumRight", canvas, 320, 622);
		albumController album = Make.Obj("AlbumController", canvas).AddComponent<albumController>();
		album.cardPrefab = EngineHost.GetPrefab(CardUIPrefab.PATH);
		album.album = Make.Obj("Album", canvas, 0, albumY).transform;
		album.rows = rows;
		return album;
	}

	static void Build()
	{
		albumController album = Album(3, 320);
		Transform canvas = album.transform.parent;
		album.lineUp = Make.Obj("LineUp", canvas, 0, -240).transform;
		Make.Image("LineUpArea", canvas, 0, -560, 720, 140).color = new Color(0.2f, 0.4f, 0.2f);
	}
}
