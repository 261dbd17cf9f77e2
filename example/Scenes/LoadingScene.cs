// The Loading scene, built in code as its scene file would hold it.
using System.Collections.Generic;
using UnityEngine;

public static class LoadingScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Loading", Build);
	}

	static void Build()
	{
		Make.Obj("CargaInterescena").AddComponent<CargaInterescena>();
		Make.Obj("Services").AddComponent<Services>().currentFranchise = Franchises.Bralerex;
		GameObject music = Make.Obj("SoundMenu");
		music.AddComponent<SoundMenu>().audio = music.AddComponent<AudioSource>();
		DivisionManager divisions = Make.Obj("DivisionManager").AddComponent<DivisionManager>();
		divisions.rangeDivision = new List<DivisionManager.ColorDivisionRange> {
			Range(20, 11, "#cd7f32"), Range(10, 6, "#c0c0c0"), Range(5, 1, "#ffd700"), Range(0, 0, "#7b2ff7") };
		divisions.divisionesConPopup = new int[] { 10, 5 };
		Make.Obj("RarityDontDestroy").AddComponent<RarityDontDestroy>();
		Make.Obj("FaceLoader").AddComponent<FaceLoader>();
		Make.Text("LoadingText", Make.Obj("Canvas").transform, "Loading...", 360, 640);
	}

	// Divisions count down to 0, the top one: min is the larger number.
	static DivisionManager.ColorDivisionRange Range(int min, int max, string color)
	{
		return new DivisionManager.ColorDivisionRange { min = min, max = max, color = FranchiseUtil.GetColor(color) };
	}
}
