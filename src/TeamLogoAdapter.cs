/*
 * Shows a franchise's logo on a UI Image. PonerEquipos rebuilds teamLogos with one entry per
 * Franchises value, copying the position and width of the entry at index 1 and loading each sprite
 * from Resources. Setup picks the entry for the requested team, falls back to the current
 * franchise when no sprite is found, then applies sprite, position, size and tint. Awake and every
 * Setup call rebuild the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TeamLogoAdapter : MonoBehaviour
{
  public Image teamLogo;
  float posicionX;
  float posicionY;
  float anchura;



  [System.Serializable]
  public struct TeamSelectorConfirmacionLogoPosition
  {
    public Franchises franquicia;
    public float posX;
    public float posY;
    public float width;

    public Sprite sourceImage;
  }

  public List<TeamSelectorConfirmacionLogoPosition> teamLogos;

  void Awake()
  {
    PonerEquipos();
  }

  public void Setup(int teamId, Color? color = null)
  {
    PonerEquipos();
    // A teamId of 0 means the current franchise.
    if (teamId==0)
      teamId = (int)Services.instance.currentFranchise;
    
    if (color == null)
      color = Color.white;

    TeamSelectorConfirmacionLogoPosition logoToUse = new TeamSelectorConfirmacionLogoPosition();
    // There is no break, so the last matching entry wins. With no match, logoToUse keeps its
    // defaults: a null sprite and zero position and width.
    foreach(TeamSelectorConfirmacionLogoPosition logo in teamLogos)
    {
      if ((int)logo.franquicia == teamId)
        logoToUse = logo;
    }


    teamLogo.sprite = logoToUse.sourceImage;
    if (teamLogo.sprite == null)
    {
      logoToUse = teamLogos.Find(l => l.franquicia == Services.instance.currentFranchise);
      teamLogo.sprite = logoToUse.sourceImage;
    }
    teamLogo.rectTransform.anchoredPosition = new Vector2(logoToUse.posX, logoToUse.posY);

    // A width of 0 keeps the Image's existing size. Any other width makes the logo a square of
    // that side.
    if (logoToUse.width != 0)
      teamLogo.rectTransform.sizeDelta = new Vector2(logoToUse.width, logoToUse.width);

    if (color != null)
      teamLogo.color = (Color)color;
  }

  void PonerEquipos()
  {
    // Index 1 is read before Clear, so the list needs at least two entries. The rebuilt list
    // carries these same values into the next call.
    posicionX = teamLogos[1].posX;
    posicionY = teamLogos[1].posY;
    anchura = teamLogos[1].width;
    
    teamLogos.Clear();
    foreach (Franchises franquicia in System.Enum.GetValues(typeof(Franchises)))
    {
      TeamSelectorConfirmacionLogoPosition logoToAdd = new TeamSelectorConfirmacionLogoPosition();

      logoToAdd.franquicia = franquicia;
      logoToAdd.posX = posicionX;
      logoToAdd.posY = posicionY;
      logoToAdd.width = anchura;

      // A missing resource leaves sourceImage null, which Setup treats as not found.
      string pathImagen = "Escudos/Escudo_" + Services.instance.GetSiglasFranquicia(franquicia);
      logoToAdd.sourceImage = Resources.Load(pathImagen, typeof(Sprite)) as Sprite;

      teamLogos.Add(logoToAdd);
    }

  }

}
