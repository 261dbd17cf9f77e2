/*
 * Holds card colours per rarity for the whole game, plus a price table. Awake reads one JSON file
 * of hex colours into five rarity sets and a locked set. Each set gets two new Orb materials
 * tinted with its pearl colour. The instance survives scene loads. Card lookups count rarity from
 * 1, token lookups from 0. Prices live only in memory and read as 0 until set.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class RarityDontDestroy : MonoBehaviour {
	public enum Types { Pro = 1, Star = 2, Superstar = 3, Legend = 4, Mitica = 5, SuperMitica = 6 }

	[System.Serializable]
	public class ColoresCartaRarezas {
		public Color colorBase;
		public Color fondo;
		public Color letra;
		public Color posicion;
		public Color escudo;
		public Color escudoShiny;
		public Color colorPerlasShiny;
		public Color fondoCaraBloqueado;
		public Color fondoCabeceraShiny;
		public Color fondoShinyNorm;
		public Color fondoPosicionShiny;
		public Color textoNombreJugadorShiny;
		public Color textoPosicionShiny;
		public Material efectoShiny;
		public Material efectoShinyStats;
	}

	public static RarityDontDestroy instance;

	ColoresCartaRarezas[] coloresRarezas;
	ColoresCartaRarezas coloresBloqueado;
	Dictionary<Types, int> prices = new Dictionary<Types, int>();

	// Resources/Data/RarityColors: per colour field, six hex values (rarities 1..5, then the locked set).
	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		JSONNode data = JSON.Parse(Resources.Load<TextAsset>("Data/RarityColors").text);
		coloresRarezas = new ColoresCartaRarezas[5];
		for (int i = 0; i < 5; i++)
			coloresRarezas[i] = Read(data, i);
		coloresBloqueado = Read(data, 5);
	}

	static ColoresCartaRarezas Read(JSONNode data, int i) {
		ColoresCartaRarezas c = new ColoresCartaRarezas();
		// A missing or unparsable hex reads as white through GetColor.
		c.colorBase = FranchiseUtil.GetColor(data["colorBase"][i]);
		c.fondo = FranchiseUtil.GetColor(data["fondo"][i]);
		c.letra = FranchiseUtil.GetColor(data["letra"][i]);
		c.posicion = FranchiseUtil.GetColor(data["posicion"][i]);
		c.escudo = FranchiseUtil.GetColor(data["escudo"][i]);
		c.escudoShiny = FranchiseUtil.GetColor(data["escudoShiny"][i]);
		c.colorPerlasShiny = FranchiseUtil.GetColor(data["colorPerlasShiny"][i]);
		c.fondoCaraBloqueado = FranchiseUtil.GetColor(data["fondoCaraBloqueado"][i]);
		c.fondoCabeceraShiny = FranchiseUtil.GetColor(data["fondoCabeceraShiny"][i]);
		c.fondoShinyNorm = FranchiseUtil.GetColor(data["fondoShinyNorm"][i]);
		c.fondoPosicionShiny = FranchiseUtil.GetColor(data["fondoPosicionShiny"][i]);
		c.textoNombreJugadorShiny = FranchiseUtil.GetColor(data["textoNombreJugadorShiny"][i]);
		c.textoPosicionShiny = FranchiseUtil.GetColor(data["textoPosicionShiny"][i]);
		// Each set gets its own material instances, so tinting one set leaves the others alone.
		// The name counts from 1: index 2 gives EfectoShiny3.
		c.efectoShiny = new Material(Shader.Find("Orb"));
		c.efectoShiny.name = "EfectoShiny" + (i + 1);
		c.efectoShiny.color = c.colorPerlasShiny;
		c.efectoShinyStats = new Material(Shader.Find("Orb"));
		c.efectoShinyStats.name = "EfectoShinyStats" + (i + 1);
		c.efectoShinyStats.color = c.colorPerlasShiny;
		return c;
	}

	public ColoresCartaRarezas GetColoresRareza(int rarity) {
		// Valid for rarities 1 to 5; rarity 2 reads index 1.
		return coloresRarezas[rarity - 1];
	}

	public ColoresCartaRarezas GetColoresBloqueado() {
		return coloresBloqueado;
	}

	// Token colours take the rarity counted from 0.
	public Color getColorRarezaToken(int rarity, bool shiny) {
		// Rarity 0 here is the set that GetColoresRareza(1) returns.
		return shiny ? coloresRarezas[rarity].colorPerlasShiny : coloresRarezas[rarity].colorBase;
	}

	public Color getColorFondoRarezaToken(int rarity) {
		return coloresRarezas[rarity].fondo;
	}

	public int GetPrice(Types type) {
		int price;
		// A type never set leaves price at 0.
		prices.TryGetValue(type, out price);
		return price;
	}

	public void SetPrice(Types type, int price) {
		// Setting a type again overwrites its price.
		prices[type] = price;
	}
}
