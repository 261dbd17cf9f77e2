using UnityEngine;

public class CardData {
	private int id;									//ID única de la carta, de manera que se puede averiguar que carta es.-
	private string name;							//Nombre de la Carta
	private int teamID;								//Team al que pertenece la carta.
	private int position;							//La posicion que ocupará en el campo.
	private int rarity;								//Forma de la carta (la rareza)
	private bool shiny;								//Carta brillante o no.
	
	private int top;								//Ataque y puntuación de cada parte de la carta
	private int bottom;
	private int left;
	private int right;
	
	public int counter;								//Repeticiones de la carta.
	
	private bool serverImage;						//Si las cartas están cogidas del servidor o no
	
	public CardData(int id, string name, int _teamID, int rarity, int top, int bottom, int left, int right, bool serverImage, int position, bool shiny) {
		this.id = id;
		this.name = name;
		this.rarity = rarity; 
		this.teamID = _teamID; 
		this.top = top;             
		this.bottom = bottom;       
		this.left = left;           
		this.right = right;     
		this.serverImage = serverImage;
		this.counter = 1; 		
		this.position = position;
		this.shiny = shiny;
	}

	public void SetRandomValues() {
		this.top = (int) (Random.value * 10) + 1;
		this.bottom = (int) (Random.value * 10) + 1;
		this.left = (int) (Random.value * 10) + 1;
		this.right = (int) (Random.value * 10) + 1;
	}

	private void LoadCardData (int id) {
	}

	public int Id {
		get { return id; }
	}

	public string Name {
		get { return name; }
	}

	public int TeamID {
		get { return teamID; }
	}

	public string PositionString {
		get {
			switch (position) {
				case 1:
					return "GK";
					
				case 2:
					return "DF";
					
				case 3:
					return "MD";
					
				case 4:
					return "FW";
					
				default:
					return "N/A";
			}
		} 
	}

	public int Position {
		get { return position; }
	}

	public int Rarity {
		get { return rarity; }
	}

	public bool Shiny {
		get {
			return shiny;
		}
	}

	public int Top {
		get { return top; }
	}

	public int Bottom {
		get { return bottom; }
	}

	public int Left {
		get { return left; }
	}

	public int Right {
		get { return right; }
	}

	public bool ServerImage {
		get { return serverImage; }
	}

	public int Counter {
		get { return counter; }
	}

	public int Power {
		get { return this.top + this.bottom + this.left + this.right; }
    }

	public void setCounter(int cont) {
        counter = cont;
    }

	public void SetAsShiny() {
		this.shiny = true;
	}

	public void IncreaseCounter() {
		this.counter++;
	}

	public void ReduceCounter() {
		this.counter--;
	}
}
