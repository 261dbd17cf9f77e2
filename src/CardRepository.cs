using SimpleJSON;
using System;
using System.Collections.Generic;

/// <summary>
/// Repositorio de cartas
/// </summary>
public static class CardRepository {

    #region Propiedades y variables de clase
    private const int VALUE_ACTIVE = 1;
    private static List<int> lista1 = new List<int>();
    private static List<int> lista2 = new List<int>();
    private static List<int> lista3 = new List<int>();
    private static List<int> lista4 = new List<int>();
    private static List<int> lista5 = new List<int>();
    private static Random rnd = new Random(); // Se necesitará para obtener el índice random de la carta en la lista

    /// <summary>
    ///  Diccionario sobre el cual se guardarán todos los datos de las cartas
    /// </summary>
    public static Dictionary<int, CardData> cards;
    private static Dictionary<int, CardData> botLineUp;
    #endregion

	public static void Init(JSONNode data) 
	{
        botLineUp = new Dictionary<int, CardData>();
		int id, rarity, team, position = 0; 
		int _top, _bottom, _left, _right;
        if (cards == null) {
            cards = new Dictionary<int, CardData>();
        }
        string _name;
        bool _serverImage, _shiny;

        foreach (JSONNode card in data.Childs) {
			id = int.Parse(card["id"].Value);
			rarity = int.Parse(card["rarity"].Value);
			
			_top = int.Parse(card["top"].Value);
			_bottom = int.Parse(card["bottom"].Value);
			_left = int.Parse (card["left"].Value);
			_right = int.Parse (card["right"].Value);
			
			_name = card["name"].Value;
			team = card["team"].AsInt;
			
			position = int.Parse (card["id_pos"].Value);

            _shiny = card["shiny"].AsInt == VALUE_ACTIVE;

            AssignToList(id, rarity);

            if (int.Parse(card["image_server"].Value) == VALUE_ACTIVE){
				_serverImage = true;
			}
			else{
				_serverImage = false;
			}

			CardData c = new CardData(id, _name, (team > 0) ? team : 1, rarity, _top, _bottom, _left, _right, _serverImage, position, _shiny);
			cards.Add(id, c);
            if (card["tutorial_bot"].AsInt == VALUE_ACTIVE) {
                botLineUp.Add(id, c);
            }
       	}
    }

	public static Dictionary<int, CardData> GetbotLineUp() {
		return botLineUp;
	}

	public static string GetBotLineUpAsString() {
		string result = string.Empty;
		foreach(int cardId in botLineUp.Keys) {
			result = result + "," + cardId;
		}
		return result.Length > 0 ? result.Substring(1) : result;
	}

    public static void AssignToList(int id, int rarity) {
        switch (rarity) {
            case 1:
                lista1.Add(id);
                break;
            case 2:
                lista2.Add(id);
                break;
            case 3:
                lista3.Add(id);
                break;
            case 4:
                lista4.Add(id);
                break;
            case 5:
                lista5.Add(id);
                break;
        }
    }

    public static List<int> GetList(int rarity) {
        switch (rarity) {
            case 1:
                return lista1;
            case 2:
                return lista2;
            case 3:
                return lista3;
            case 4:
                return lista4;
            case 5:
                return lista5;
        }
        return null;
    }

    public static void DestroyRepository() {
		cards = null;
		lista1.Clear();
		lista2.Clear();
		lista3.Clear();
		lista4.Clear();
		lista5.Clear();
	}    

    /// <summary>
    /// Método para inicializar un repositorio solo si éste es nuevo.
    /// </summary>
	public static void Init() {
		if(cards == null) {
			cards = new Dictionary<int, CardData>();
		}        
    }

    /// <summary>
    /// Devuelve los datos de una carta en concreto
    /// </summary>
    /// <param name="id">Id de la carta</param>
    /// <returns>Objeto CardData con todos los atributos cargados</returns>
    public static CardData GetCardData(int id) {
		if(cards.ContainsKey(id)) {
			return cards[id];
		}

		return null;
	}

    /// <summary>
    /// Devuelve una carta en función de su rareza
    /// </summary>
    /// <param name="rarity">Rareza de la carta</param>
    /// <returns>ID de la carta con la rareza pasada por parámetro</returns>
    public static int GetCardByRarity(int rarity) {
        List<int> lista = GetList(rarity);
        int index = rnd.Next(lista.Count);
        return lista [index];
    }

    public static int CollectionWithoutSpecialCards() {
        return lista1.Count + lista2.Count + lista3.Count + lista4.Count;
    }

    public static int GetCardRarity(int cardId) {
        CardData card = GetCardData(cardId);
        return card.Rarity;
    }
}
