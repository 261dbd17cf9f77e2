/*
 * Sets a Text's colour in Start from the current franchise, an optional offer screen and the
 * scene. PonerEquipos rebuilds the configuration list first, so inspector values are replaced
 * before the lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FranchiseTeamTextSecundarioTint : MonoBehaviour
{
	[System.Serializable]
	public class FranchiseTeamTextTintConfig
	{
		public Franchises franchise;
		public bool colorPrincipal;
	}

	public List<FranchiseTeamTextTintConfig> coloresPrincipales;
	public bool defaultPrincipal;

	bool starter;
	OfferManager offerManager;

	void Start()
	{
		offerManager = FindObjectOfType<OfferManager>();
		if (offerManager != null)
		{
			if (OfferManager.type == OfferManager.eOfferType.OfferTypeStarterPack)
            {
				starter = true;
            }
		}

		// In the Home scene, a user at division 0 keeps the existing text colour and the list is
		// not rebuilt.
		if(DivisionManager.instance.IsMaxDivision(User.league))
		{
			if(SceneManager.GetActiveScene().name == "Home")
			{
				return;
			}
		}

		PonerEquipos();

		Text text = GetComponent<Text>();
		if (text != null)
		{
			int equipoId = User.GetFranchiseID();

			if (equipoId == 0)
			{
				return;
			}

			if (Services.instance.currentFranchise == Franchises.Psg && offerManager != null)
			{
				text.color = Color.white;
			}
			else if (Services.instance.currentFranchise == Franchises.Borussia && offerManager != null)
			{
				if (starter)
				{

					text.color = Color.black;
				}
				else
				{
					// When the offer is not a starter pack, objects named Type or Quantity get
					// white and the rest get yellow.
					if ((!starter && (gameObject.name == "Type" || gameObject.name == "Quantity")))
					{
						text.color = Color.white;
					}
					else
					{
						text.color = Color.yellow;
					}

				}
			}
			else
			{
				FranchiseTeamTextTintConfig config = new FranchiseTeamTextTintConfig();
				foreach (FranchiseTeamTextTintConfig franchiseConfig in coloresPrincipales)
				{
					// The last matching entry wins; with no match, the empty config gives the
					// secondary contrast colour.
					if (franchiseConfig.franchise == Services.instance.currentFranchise)
					{
						config = franchiseConfig;
					}
				}

				bool principal = config.colorPrincipal;
				text.color = principal ? FranchiseUtil.getColorContrastePrincipalTeam((int)Services.instance.currentFranchise) : FranchiseUtil.getColorContrasteSecundarioTeam((int)Services.instance.currentFranchise);
			}
		}

	}

	void PonerEquipos()
	{
		coloresPrincipales.Clear();
		foreach (Franchises team in System.Enum.GetValues(typeof(Franchises)))
		{
			FranchiseTeamTextTintConfig config = new FranchiseTeamTextTintConfig();
			config.franchise = team;

			// Only the Selection, Torneo and Home scenes mark every franchise as using the
			// principal colour; elsewhere every entry is secondary.
			if (SceneManager.GetActiveScene().name == "Selection" || SceneManager.GetActiveScene().name == "Torneo" || SceneManager.GetActiveScene().name == "Home")
			{
				config.colorPrincipal = true;
			}

			coloresPrincipales.Add(config);
		}
	}
}
