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

	public ColoresCartaRarezas GetColoresRareza(int rarity) { return null; }
	public ColoresCartaRarezas GetColoresBloqueado() { return null; }
	public Color getColorRarezaToken(int rarity, bool shiny) { return default(Color); }
	public Color getColorFondoRarezaToken(int rarity) { return default(Color); }
	public int GetPrice(Types type) { return 0; }
	public void SetPrice(Types type, int price) { }
}
