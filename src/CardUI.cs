/*
 * Fills in a card's visuals from a CardData record and sends pointer and drag input to one of two
 * attached controllers. Init stores the data, sets scene flags from the active scene name and
 * initialises both controllers. It then fetches the rarity colours once and passes them through a
 * fixed chain of Init steps that show or hide pieces and set sprites, texts and colours. Later
 * steps overwrite colours set by earlier ones, so their order matters. The remaining public
 * methods read the stored data or forward to IngameCardController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


/// <summary>
/// Init and InitIngameData look up both controllers with GetComponent, so Unity keeps them attached
/// next to this component.
/// </summary>
[RequireComponent(typeof(IngameCardController))]
[RequireComponent(typeof(SelectionCardController))]
public class CardUI : MonoBehaviour
{
    [Header("GruposVisibilidad")]

    public GameObject CaraA;
    public GameObject CaraB;
    /// <summary>
    /// InitActivado shows exactly one of these two groups, chosen by isActive.
    /// </summary>
    public GameObject PiezasActivado;
    public GameObject PiezasBloqueado;

    [Header("Cabecera")]

    public Text     nameText;
    public Image   headerBackShiny;

    [Header("Fondo")]
    public GameObject BackgroundTint;

    [Header("Stats")]

    public Text topText;
    public Text bottomText;
    public Text leftText;
    public Text rightText;
    public Image statsStroke;

    [Header("Stats Shiny")]
    public Image fondoShinyNorm;

    [Header("Caras")]

    public Image faceSprite;
    public Image shirtSprite;
    public Image faceLockedSprite;
    public Image faceLockedBackground;
    public Image faceLockedMarco;
    private bool enemigo;
    [Header("Posicion")]

    public Text positionText;
    public Image bgPosicion;

    [Header("Counter")]
    public Text counterText;
    public Image counterSprite;
    public GameObject counterBlock;

    [Header("New")]
    public GameObject newIcon;

    [Header("Otros")]
    public GameObject       glowLines;
    public GameObject       numberGlowLines;
    public TeamLogoAdapter  teamLogo;
    public Text             teamName;
    // PERLA
    public Image[]           imgPerlasRareza = new Image[5];

    //renderizado shiny, tenemos dos efectos de shine: normal y "dorado"

    public List<GameObject>  nonShinyPieces;
    /// <summary>
    /// InitShiny first turns off every object in these two lists and in nonShinyPieces, then turns
    /// on exactly one of the three lists according to shiny state and rarity.
    /// </summary>
    public List<GameObject>  shinyPieces;
    public List<GameObject>  shinyPiecesMaxRarity;

    public Image             efectoShinyBase;
    public Image             efectoShinyStats;

	//--------------------------------------
 
    private IngameCardController ingameController;
    private SelectionCardController selectionController;

    /// <summary>
    /// Detail cards skip the duplicate counter and never get the new marker; InitSceneFlags sets
    /// this together with isActive.
    /// </summary>
    [HideInInspector] public bool isDetail;
    [HideInInspector] public bool isActive;

    /// <summary>
    /// Every Init step and every getter reads this field, so Init must run before any of them.
    /// </summary>
    private CardData data;

    /// <summary>
    /// Set from the active scene name; Game and Tutorial both count as in-game, and at most one of
    /// the three flags is true at a time.
    /// </summary>
    [HideInInspector] public bool isIngame;
    [HideInInspector] public bool isSeleccion;
    [HideInInspector] public bool isColeccion;

    /// <summary>
    /// Shortcut for in-game cards, always detail and active; SetOwner has to follow the inner Init
    /// because that call is what assigns ingameController.
    /// </summary>
    public void Init(Player player, CardData data, int teamID = 0)
    {
        Init(data, true, true, teamID);
        ingameController.SetOwner(player);
    }

    public void Init(CardData cd,  bool detail, bool active = false, int team = 0)
    {
        data = cd;
        InitSceneFlags(detail, active);

        // A team of 0 means no explicit team, so the current franchise's enum value is used as the
        // team id.
        if (team == 0)
            team = (int) Services.instance.currentFranchise;

		// Each controller is looked up only once and then reused on later Init calls, but both are
		// re-initialised with this card every time.
		if (ingameController == null)
            ingameController = GetComponent<IngameCardController>();

        ingameController.Init(this);

		if(selectionController == null)
            selectionController = GetComponent<SelectionCardController>();

        selectionController.Init(this);

        //obtenemos los colores de la carta, según su rareza
        RarityDontDestroy.ColoresCartaRarezas colores = RarityDontDestroy.instance.GetColoresRareza(cd.Rarity);

        InitActivado();
        
        InitFondos(cd.Rarity, colores);
        InitFaces(cd.Id, team, colores);
        InitPerlasRareza(cd.Rarity, colores);
        //inicializamos el escudo del equipo que corresponda
        InitLogo(team, colores);
        InitCounter(colores);
        InitNewIcon();
        // InitPlayerData must stay before InitShiny: InitShiny reads the name text written here
        // and, for shiny cards, overrides the name and position colours set here.
        InitPlayerData(colores);
        InitShiny(colores);
    }

    private void InitSceneFlags(bool detail, bool active)
    {
        isDetail    = detail;
        isActive    = active;

        // Names are compared exactly; in any other scene all three flags stay false, so the
        // pointer and drag methods and CartaPulsada do nothing there.
        String currentScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        isIngame    = currentScene.Equals("Game") || currentScene.Equals("Tutorial");
        isSeleccion = currentScene.Equals("Selection");
        isColeccion = currentScene.Equals("Collection");
    }

    private void InitActivado()
    {
        PiezasActivado.SetActive(isActive);
        PiezasBloqueado.SetActive(!isActive);
    }

    private void InitPerlasRareza(int rareza, RarityDontDestroy.ColoresCartaRarezas colores)
    {
        // Shows the first rareza pearls and hides the rest: rareza 3 with five images shows
        // indices 0 to 2, and any rareza above the array length shows all of them. Every pearl,
        // hidden or not, is recoloured.
        for (int i = 0; i < imgPerlasRareza.Length; i++)
        {
            var shown = i < rareza;
            imgPerlasRareza[i].gameObject.SetActive(shown);
            //si estamos en shiny mostramos la perla del color brillante
            if (IsShinyActive())
                imgPerlasRareza[i].color = colores.colorPerlasShiny;
            else
                imgPerlasRareza[i].color = colores.colorBase;
        }
    }

    private void InitFondos(int rareza, RarityDontDestroy.ColoresCartaRarezas colores)
    {
        // Locked cards tint the background with the shared locked palette instead of the rarity
        // palette, but the stats stroke still uses the rarity base colour.
        if (!isActive)
        {
            RarityDontDestroy.ColoresCartaRarezas coloresBloqueada = RarityDontDestroy.instance.GetColoresBloqueado();
            TintChildren(BackgroundTint.transform, coloresBloqueada.fondo);
        }
        else
        {
            TintChildren(BackgroundTint.transform, colores.fondo);
        }

        statsStroke.color = colores.colorBase;
    }

    private void InitFaces(int idJugador, int idEquipo, RarityDontDestroy.ColoresCartaRarezas colores)
    {
        bool isGoalkeeper = false;

        // Position 1 counts as goalkeeper, which selects the goalkeeper shirt.
        if (data.Position == 1)
            isGoalkeeper = true;


        if (isActive)
        {
            faceSprite.sprite = FaceLoader.instance.GetPlayerface(idJugador);
            shirtSprite.sprite = FaceLoader.instance.GetPlayerShirt(idEquipo, isGoalkeeper);

            // If no shirt exists for that team, falls back to the user's franchise outfield shirt.
            if(shirtSprite.sprite == null)
            {
                shirtSprite.sprite = FaceLoader.instance.GetPlayerShirt(User.GetFranchiseID(), false);
            }
        }
        else
        {
            // Only the locked face images are set here; the active face and shirt images keep
            // whatever they had.
            faceLockedBackground.color  = colores.fondoCaraBloqueado;

            faceLockedSprite.sprite = FaceLoader.instance.GetPlayerface(idJugador);

            faceLockedMarco.color       = colores.colorBase;

        }
    }

    private void InitLogo(int teamID, RarityDontDestroy.ColoresCartaRarezas colores)
    {
		// Borussia always gets a white crest tint, whatever the rarity or shiny state.
		if (Services.instance.currentFranchise != Franchises.Borussia)
		{
			teamLogo.Setup(teamID, IsShinyActive() ? colores.escudoShiny : colores.escudo);
		}
		else 
		{
			teamLogo.Setup(teamID, UnityEngine.Color.white);
		}
    }

    private void TintChildren(Transform parent, Color color)
    {
        // Only direct children are tinted; grandchildren and children without an Image are left
        // unchanged.
        foreach(Transform childTransform in parent) 
        {
            Image image = childTransform.gameObject.GetComponent<Image>();

            if (image != null)
               image.color = color;

        }
    }

    private void InitCounter(RarityDontDestroy.ColoresCartaRarezas colores)
    {
        // Returning early leaves counterBlock in whatever state it already had.
        if (isDetail) { return; }

        // Only duplicates show the badge: a counter of 3 displays "x3", and 1 or less hides it.
        if (data.counter > 1)
        {
            counterBlock.gameObject.SetActive(true);
            counterSprite.color     = colores.colorBase;
            counterText.text        = "x" + data.counter;
        }
        else
        {
            counterBlock.gameObject.SetActive(false);
        }
    }

    private void InitNewIcon()
    {
        // Outside the Selection scene, neither the glow nor the new marker is touched.
        if(isSeleccion)
        {
            if(User.IsNewCard(data.Id) && isActive && !isDetail)
            {
                ShowCardGlow();
                newIcon.SetActive(true);
                // The id is removed right after the marker is shown, so the marker appears once;
                // the next Init of this card takes the else branch.
                User.RemoveNewCard(data.Id);
            }
            else
            {
                HideCardGlow();
                newIcon.SetActive(false);
            }
        }
    }

	private bool IsShinyActive()
	{
		// Locked cards never render as shiny, even when the data says Shiny.
		return isActive && data.Shiny;
	}

	private void InitShiny(RarityDontDestroy.ColoresCartaRarezas colores)
	{
        bool isShinyActive = IsShinyActive();

        // A hard-coded name forces the shiny look on active cards. This works only because
        // InitPlayerData has already written nameText, and the pearls and crest coloured earlier
        // through IsShinyActive do not see this override.
        if (nameText.text == "MESSI" && isActive)
        {
            isShinyActive = true;
        }

        // A shiny card of rarity 4 or more is perfect and turns on only the max-rarity pieces; a
        // shiny card of rarity 3 turns on the regular shiny pieces; a non-shiny card turns on
        // nonShinyPieces.
        bool isPerfectShiny = isShinyActive && !(data.Rarity < 4); // El máximo es Rarity == 4

		// Deshabilitamos todas las piezas shiny/nonShiny/perfectShiny
		DisableAllShinyRelated();

		// Si es shiny pero NO es perfect shiny, activamos las piezas shiny
		if (isShinyActive && !isPerfectShiny)
		{
			foreach (GameObject shinyPiece in shinyPieces)
            {
				shinyPiece.SetActive(true);
            }
        }

		// Si no, activamos las piezas nonShiny
		if (!isShinyActive)
		{
			foreach (GameObject nonShinyPiece in nonShinyPieces)
            {
				nonShinyPiece.SetActive(true);
            }
		}

		// Activamos las piezas perfecShiny
		if (isPerfectShiny)
		{
			foreach (GameObject shinyPiece in shinyPiecesMaxRarity)
            {
                shinyPiece.SetActive(true);
            }
		}

		// Modificamos colores de diferentes textos
        if (isShinyActive)
        {
			// These replace the name, position text and position background colours that
			// InitPlayerData set moments earlier.
			nameText.color              = colores.textoNombreJugadorShiny;
            headerBackShiny.color       = colores.fondoCabeceraShiny;
            fondoShinyNorm.color        = colores.fondoShinyNorm;

            // Both effect images are expected to carry an OrbAnimator whose material is swapped
            // per rarity.
            efectoShinyBase.GetComponent<OrbAnimator>().SetMaterial(colores.efectoShiny);
            efectoShinyStats.GetComponent<OrbAnimator>().SetMaterial(colores.efectoShinyStats);

            bgPosicion.color            = colores.fondoPosicionShiny;
            positionText.color          = colores.textoPosicionShiny;
        }
    }

    private void DisableAllShinyRelated()
    {
        foreach (GameObject shinyPiece in shinyPieces)
        {
            shinyPiece.SetActive(false);
        }

        foreach (GameObject nonShinyPiece in nonShinyPieces)
        {
            nonShinyPiece.SetActive(false);
        }

        foreach (GameObject shinyPieceMaxRarity in shinyPiecesMaxRarity)
        {
            shinyPieceMaxRarity.SetActive(false);
        }
    }

    void SetValue(Text campo, int valor) {
        // A 10 is shown as "A"; any other value, e.g. 7, is shown as its digits.
        campo.text = (valor == 10) ? "A" : valor.ToString();
    }

    private void InitPlayerData(RarityDontDestroy.ColoresCartaRarezas colores)
    {
        if (isActive)
        {
            SetValue(topText, data.Top);
            SetValue(leftText, data.Left);
            SetValue(bottomText, data.Bottom);
            SetValue(rightText, data.Right);

            nameText.color              = colores.colorBase;
            positionText.color          = colores.letra;

            bgPosicion.color            = colores.posicion;
            bgPosicion.gameObject.SetActive(true);
        }
        else
        {
            // Locked cards keep their stat texts unwritten, hide the position background and show
            // the team acronym instead.
            RarityDontDestroy.ColoresCartaRarezas coloresBloqueada = RarityDontDestroy.instance.GetColoresBloqueado();

            nameText.color              = coloresBloqueada.colorBase;
            positionText.color          = coloresBloqueada.letra;

            bgPosicion.gameObject.SetActive(false);


			teamName.text               = FranchiseUtil.getTeamAcronymById(data.TeamID);
        }

        // Name and position text are set for both locked and active cards.
        nameText.text               = data.Name.ToString();
        positionText.text           = data.PositionString;
    }

    public CardData getCardData()
    {
        return data;
    }

    /// <summary>
    /// The four side values come straight from the stored data and need Init to have run.
    /// </summary>
    public int getTopAttack()
    {
        return data.Top;
    }

    public int getBottomAttack()
    {
        return data.Bottom;
    }

    public int getLeftAttack()
    {
        return data.Left;
    }

    public int getRightAttack()
    {
        return data.Right;
    }

    public void ShowCardGlow()
    {
        glowLines.SetActive(true);
    }

    public void HideCardGlow()
    {
        glowLines.SetActive(false);
    }

    public void ShowCardGlowNumber()
    {
        numberGlowLines.SetActive(true);
    }

    public void HideCardGlowNumber()
    {
        numberGlowLines.SetActive(false);
    }

    public void CartaPulsada()
    {
        if(isColeccion)
        {
            // Selling is offered only in the Collection scene, for active cards with at least one
            // duplicate.
            if (data.counter > 1 && isActive)
            {
                // The price is looked up by casting the card's rarity number to the rarity type
                // enum.
                int sellPrice = RarityDontDestroy.instance.GetPrice((RarityDontDestroy.Types) data.Rarity);
                UIOverlayManager.CreateTextOverlaySellCard(data.Id, sellPrice, null, null);
            }
        }
    }

    // -- FUNCIONES QUE DELEGAN A SU CONTROLADOR PARA QUE SE PUEDA ARRASTRAR POR LA UI --
    public void BeginDrag()
    {
        // The scene flags exclude each other, so at most one controller receives each event.
        if(isSeleccion)
            selectionController.BeginDrag();
        if(isIngame)
            ingameController.BeginDrag();
    }

    public void PointerDown()
    {
        if(isSeleccion)
			selectionController.PointerDown();
        if(isIngame)
            ingameController.PointerDown();
    }

    public void PointerUp()
    {
        if(isSeleccion)
            selectionController.PointerUp();
        if(isIngame)
            ingameController.PointerUp();
    }
    // -- FIN FUNCIONES QUE DELEGAN A SU CONTROLADOR PARA QUE SE PUEDA ARRASTRAR POR LA UI --

    public void InitIngameData(GameManager _gameManager, HandManager _handManager, RectTransform _handPosition) 
    {
        // This can run before Init, so it fetches the in-game controller itself; the selection
        // controller is not fetched here.
        if (ingameController == null)
            ingameController = GetComponent<IngameCardController>();

        // Forces non-detail and active, overwriting what an earlier Init set, and recomputes the
        // scene flags.
        InitSceneFlags(false, true);
        ingameController.Init(_gameManager, _handManager, _handPosition);
    }

    public void MoveToHand()
    {
        // These forwarders need ingameController assigned by Init or InitIngameData first.
        ingameController.MoveToHand();
    }

    public void StartEntradaConFlip()
    {
        ingameController.StartEntradaConFlip();
    }

    public void StartEntradaSinFlip()
    {
        ingameController.StartEntradaSinFlip();
    }

    public Player GetOwner()
    {
        return ingameController.GetOwner();
    }

    public void SetHandPosition(RectTransform _handPosition) 
    {
        ingameController.SetHandPosition(_handPosition);
    }


    public void SetCardBlocked(bool isBlocked)
    {
        ingameController.SetCardBlocked(isBlocked);
    }

}
