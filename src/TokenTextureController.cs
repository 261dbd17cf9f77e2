/*
 * Paints a token's renderer materials: rarity color, face background, the four side numbers, the
 * player face, the border color and the number text colors. MaterialReload finds a material by a
 * substring of its name and stores it in CurrentMaterial, which the following lines then change.
 * Each write must therefore come right after its lookup. The face background at slot 2 is either
 * swapped for a shiny effect material, keeping the original, or restored and tinted by rarity.
 */
using UnityEngine;

public class TokenTextureController : MonoBehaviour {

	
	/// <summary>
	/// Set by each MaterialReload call; every write goes to whichever material was looked up last.
	/// </summary>
	private Material CurrentMaterial;
	private int rar;
	private int materialIndice;
	private const int CANAL_FONDO_CARA = 2;
	private Material materialFondoCara;
	private Material materialFondoCaraShiny;


	public int Rareza{
		get{ return rar; }
	}

	public void asignaTextura(int id, int Top, int bottom, int left, int right, int rareza, bool shiny){
		MaterialReload ("Rareza");
		// Rarity is 1-based here; the color lookups take rareza-1.
		CurrentMaterial.color = RarityDontDestroy.instance.getColorRarezaToken(rareza-1, shiny);
		SetFondoCara (shiny, rareza);

		MaterialReload("N_inferior");
		// Each side number loads a texture named after its value; for example, bottom 7 loads
		// Cards_Mini/n_7.
		CurrentMaterial.SetTexture ("_MainTex", Resources.Load("Cards_Mini/n_"+bottom) as Texture2D);
		MaterialReload("N_Izquierda");
		CurrentMaterial.SetTexture ("_MainTex", Resources.Load("Cards_Mini/n_"+left) as Texture2D);
		MaterialReload("N_Derecha");
		CurrentMaterial.SetTexture ("_MainTex", Resources.Load("Cards_Mini/n_"+right) as Texture2D);
		MaterialReload("N_Superior");
		CurrentMaterial.SetTexture ("_MainTex", Resources.Load("Cards_Mini/n_"+Top) as Texture2D);


		MaterialReload("Cara");
		CurrentMaterial.SetTexture ("_MainTex", FaceLoader.instance.GetPlayerfaceTexture(id));
	}

	//** Utilidad para la asignación de materiales y colores del token
	public void SetColorText(int teamID, bool isPrincipal)
	{
		MaterialReload("Lado Azul");
		
		// White text is forced when the side material is black, for teams 65 and 31, and for
		// Borussia. Otherwise, non-principal tokens use the team's secondary color.
		if (CurrentMaterial.color == Color.black) isPrincipal = true;
		if (!isPrincipal){
			if (teamID == 65 || teamID == 31){
				isPrincipal = true;
			}
		}

		if(teamID == (int)Franchises.Borussia){
			isPrincipal = true;
		}

		if (!isPrincipal)
		{
			
			//Color de texto inferior
			MaterialReload("N_inferior");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColorSecundarioTeam(teamID, true));
			
			//Color de texto lateral izquierdo
			MaterialReload("N_Izquierda");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColorSecundarioTeam(teamID, true));
			
			//Color de texto lateral derecho
			MaterialReload("N_Derecha");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColorSecundarioTeam(teamID, true));
			
			//Color de texto superior
			MaterialReload("N_Superior");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColorSecundarioTeam(teamID, true));
		}
		else
		{
			//Color de texto inferior
			MaterialReload("N_inferior");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColor("#ffffff"));
			
			//Color de texto lateral izquierdo
			MaterialReload("N_Izquierda");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColor("#ffffff"));
			
			//Color de texto lateral derecho
			MaterialReload("N_Derecha");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColor("#ffffff"));
			
			//Color de texto superior
			MaterialReload("N_Superior");
			CurrentMaterial.SetColor("_Color", FranchiseUtil.GetColor("#ffffff"));
		}
	}
	
	public void SetColorBorder(int teamID)
	{
		MaterialReload("Lado Azul");
		CurrentMaterial.color = FranchiseUtil.GetColorPrincipalTeam(teamID, true);
	}

	private Material MaterialReload(int IDMaterial){
		CurrentMaterial = this.GetComponent<Renderer> ().materials [IDMaterial];
		return CurrentMaterial;
	}
	
	/// <summary>
	/// When several material names contain the text, the last one wins. When none match,
	/// CurrentMaterial keeps its previous material.
	/// </summary>
	private void MaterialReload(string nameMaterial){
		foreach(Material mat in this.GetComponent<Renderer>().materials)
		{
			if(mat.name.Contains(nameMaterial ))
			{
				CurrentMaterial = mat;
			}
		}
	}

	/// <summary>
	/// Renderer.materials returns a copy of the array, so the edited array must be assigned back
	/// for the change to take effect.
	/// </summary>
	private void SetMaterial(int idMaterial, Material newMaterial){
		Material[] materials = this.GetComponent<Renderer> ().materials;
		materials[idMaterial] = newMaterial;
		this.GetComponent<Renderer> ().materials = materials;
	}

	private int GetMaterialIndex(string nameMaterial){
		Material[] materials = this.GetComponent<Renderer> ().materials;
		for (int i = 0; i < materials.Length; i++) {
			if(materials[i].name.Contains(nameMaterial)){
				return i;
			}
		}

		return -1;
	}

	private void SetFondoCara(bool shiny, int rar){
		if (shiny) {
			//SE PONE SHINY 
			OrbAnimator orbAnimator = this.GetComponent<OrbAnimator> ();
			materialFondoCaraShiny = new Material (RarityDontDestroy.instance.GetColoresRareza (rar).efectoShiny);
			// The original slot material is saved only on the first shiny switch, so later
			// switches don't overwrite it with a shiny one.
			if (materialFondoCara == null) {
				materialFondoCara = MaterialReload (CANAL_FONDO_CARA); 
			}
			
			this.SetMaterial (CANAL_FONDO_CARA, materialFondoCaraShiny);
			// OrbAnimator gets the slot index after the new material is in place.
			orbAnimator.LinkMaterial (CANAL_FONDO_CARA);
		} else {
			//DEJAR EL MATERIAL INICIAL
			if (materialFondoCara != null) {
				this.SetMaterial(CANAL_FONDO_CARA, materialFondoCara);
			}
			 
			MaterialReload (CANAL_FONDO_CARA);		
			Color col = RarityDontDestroy.instance.getColorFondoRarezaToken(rar - 1);

			CurrentMaterial.SetColor("_Color", col);
			CurrentMaterial.SetColor("_SurfaceColor", col);
			CurrentMaterial.SetColor("_BaseColor", col);
		}
	}
}
