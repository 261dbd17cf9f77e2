// The CardUI prefab (Prefabs/CardUI), built in code as the prefab file would hold it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class CardUIPrefab
{
	public const string PATH = "Prefabs/CardUI";

	public static void Register()
	{
		EngineHost.RegisterPrefab(PATH, Build);
	}

	static GameObject Build()
	{
		GameObject go = Make.Obj("CardUI", null, 0, 0, 120, 170);
		CardUI c = go.AddComponent<CardUI>();
		go.AddComponent<Animator>().RegisterEvent("Robar", "OnEnterEnd", 0.5f);
		IngameCardController ing = go.GetComponent<IngameCardController>();
		ing.speed = 10f;
		ing.dragAdjust = new Vector2(0, 60);
		go.GetComponent<SelectionCardController>().dragScale = 1.2f;
		c.CaraA = Make.Obj("CaraA", go.transform);
		c.CaraB = Make.Obj("CaraB", go.transform);
		Make.Image("Dorso", c.CaraB.transform);
		Transform a = c.CaraA.transform;
		c.BackgroundTint = Make.Obj("Fondo", a);
		Make.Image("FondoArriba", c.BackgroundTint.transform);
		Make.Image("FondoAbajo", c.BackgroundTint.transform);
		c.PiezasActivado = Make.Obj("Activado", a);
		c.PiezasBloqueado = Make.Obj("Bloqueado", a);
		Transform on = c.PiezasActivado.transform, off = c.PiezasBloqueado.transform;
		c.headerBackShiny = Make.Image("CabeceraShiny", a, 0, 70);
		c.nameText = Make.Text("Nombre", a, "", 0, 70);
		c.faceSprite = Make.Image("Cara", on);
		c.shirtSprite = Make.Image("Camiseta", on, 0, -20);
		c.statsStroke = Make.Image("StatsMarco", on, 0, -50);
		c.fondoShinyNorm = Make.Image("StatsFondoShiny", on, 0, -50);
		c.topText = Make.Text("Arriba", on, "", 0, -35);
		c.bottomText = Make.Text("Abajo", on, "", 0, -65);
		c.leftText = Make.Text("Izquierda", on, "", -20, -50);
		c.rightText = Make.Text("Derecha", on, "", 20, -50);
		c.faceLockedBackground = Make.Image("CaraFondoBloqueada", off);
		c.faceLockedSprite = Make.Image("CaraBloqueada", off);
		c.faceLockedMarco = Make.Image("MarcoBloqueada", off);
		c.teamName = Make.Text("Equipo", off, "", 0, -50);
		c.bgPosicion = Make.Image("FondoPosicion", a, -45, 70);
		c.positionText = Make.Text("Posicion", a, "", -45, 70);
		c.counterBlock = Make.Obj("Contador", a, 40, -75);
		c.counterSprite = Make.Image("ContadorFondo", c.counterBlock.transform);
		c.counterText = Make.Text("ContadorTexto", c.counterBlock.transform);
		c.newIcon = Make.Image("Nuevo", a, 45, 75).gameObject;
		for (int i = 0; i < 5; i++) {
			c.imgPerlasRareza[i] = Make.Image("Perla" + i, a, -40 + 20 * i, 55);
		}
		GameObject logo = Make.Obj("Escudo", a, 45, 40);
		c.teamLogo = logo.AddComponent<TeamLogoAdapter>();
		c.teamLogo.teamLogo = Make.Image("EscudoImagen", logo.transform);
		var pos = new TeamLogoAdapter.TeamSelectorConfirmacionLogoPosition { posX = 0, posY = 0, width = 30 };
		c.teamLogo.teamLogos = new List<TeamLogoAdapter.TeamSelectorConfirmacionLogoPosition> { pos, pos };
		c.efectoShinyBase = Make.Image("EfectoShiny", a);
		c.efectoShinyStats = Make.Image("EfectoShinyStats", on, 0, -50);
		c.efectoShinyBase.gameObject.AddComponent<OrbAnimator>();
		c.efectoShinyStats.gameObject.AddComponent<OrbAnimator>();
		GameObject efectos = c.efectoShinyBase.gameObject, efectosStats = c.efectoShinyStats.gameObject;
		c.nonShinyPieces = new List<GameObject> { Make.Image("Marco", a).gameObject };
		c.shinyPieces = new List<GameObject> { Make.Image("MarcoShiny", a).gameObject, efectos, efectosStats };
		c.shinyPiecesMaxRarity = new List<GameObject> { Make.Image("MarcoShinyLegend", a).gameObject, efectos, efectosStats };
		c.glowLines = Make.Image("Brillo", go.transform).gameObject;
		c.numberGlowLines = Make.Image("BrilloNumeros", on, 0, -50).gameObject;
		c.glowLines.SetActive(false);
		c.newIcon.SetActive(false);
		c.counterBlock.SetActive(false);
		c.numberGlowLines.SetActive(false);
		Make.On(go, EventTriggerType.PointerDown, c.PointerDown);
		Make.On(go, EventTriggerType.PointerUp, c.PointerUp);
		Make.On(go, EventTriggerType.BeginDrag, c.BeginDrag);
		Make.On(go, EventTriggerType.PointerClick, c.CartaPulsada);
		return go;
	}
}
