/*
 * Drives the tournament entry popup, which exposes itself through a static instance. On Start it
 * loads the tournament payment product and the three rewards, then shows one of three views: a
 * locked message, a free button, or coin and real-money prices. Paying with coins registers
 * through the tournament service behind a spinner. Paying with money goes through Payments; on
 * completion it registers with the payment response and logs analytics.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PopupOverlay : MonoBehaviour {

	#region public vars

	public static PopupOverlay instance;

	public Text realmoneyPriceText;
	public Text coinsPriceText;
	public Text recompensa1;
	public Text recompensa2;
	public Text recompensa3;

	public GameObject btnFree;
	public Button btnCoins;
	public Button btnMoney;

	PRINOTRAProduct temporalProduct;
	public GameObject lockedBlock;
	public Text lockedMessage;
	private int coinsNecesarios;
	#endregion

	#region MonoBehaviour

	void Awake()
	{
		// Set in Awake so that other code can reach the popup before Start runs.
		instance = this;
	}
	void Start ()
	{
		ConfigureTemporalProduct ();
		ConfigureRewards ();
		
		// Access is checked before the free flag, so a locked user never sees the free button.
		if (!User.CanAccessTournament ())
		{
			ConfigureLockedTournamentView();
			return;
		}
		
		if (User.FreeTournament)
		{
			ConfigureFreeTournamentView();
		}
		else
		{
			ConfigurePayTournamentView ();
		}
	}
	#endregion
	#region private methods
	private void ConfigureLockedTournamentView()
	{
		lockedMessage.text = I18NDictionary.Get ("texto_lock") + Config.tournamentMinLeague.ToString ();
		lockedBlock.gameObject.SetActive (true);
		btnCoins.gameObject.SetActive (false);
		btnMoney.gameObject.SetActive (false);
	}

	private void ConfigureFreeTournamentView()
	{
		btnFree.gameObject.SetActive (true);
		btnCoins.gameObject.SetActive (false);
		btnMoney.gameObject.SetActive (false);
	}

	private void ConfigurePayTournamentView()
	{

		btnFree.gameObject.SetActive (false);
		btnCoins.gameObject.SetActive (true);
		btnMoney.gameObject.SetActive (true);									
		realmoneyPriceText.text = temporalProduct.GetLocalizedPrice ();
		coinsPriceText.text = Config.tournamentRegisterPrice.ToString ();
	}

	private void ConfigureTemporalProduct()
	{
		Payments paymentsEngine = Payments.instance;
		temporalProduct = paymentsEngine.GetTournamentPaymentBundle();
	}

	private void ConfigureRewards ()
	{
		List<Reward> rewardsList = Tournament.GetRewardList();
		// Needs at least three rewards in the list; with fewer, indexing throws
		// ArgumentOutOfRangeException.
		recompensa1.text = rewardsList [0].GetQuantity() + " " + rewardsList[0].GetName ();
		recompensa2.text = rewardsList [1].GetQuantity() + " " + rewardsList[1].GetName ();
		recompensa3.text = rewardsList [2].GetQuantity() + " " + rewardsList[2].GetName ();
	}

	#endregion

	#region public methods
	public void PagarCoins()
	{
		coinsNecesarios = Config.tournamentRegisterPrice;
		// A free tournament bypasses the coin check. For example, a price of 100 with 80 coins
		// shows the error overlay instead of registering.
		if (User.coins >= coinsNecesarios || User.FreeTournament) {
			UIOverlayManager.CreateTimedSpinner (0.0f);
			ServicesTournament.GetInstance ().Register ();
		} else {
			UIOverlayManager.CreateCoinsErrorOverlay(I18NDictionary.Get("error_not_enough_coins"), null);
		}
	}

	public void PagarDinero()
	{
		Payments.instance.BuyProduct (temporalProduct, ProcessFinishProductBought);
	}

	public void CerrarOverlay()
	{
		Destroy (this.gameObject);
	}

	public void ProcessFinishProductBought(PRINOTRAProduct product, JSONNode response)
	{
		ServicesTournament.GetInstance().RegisterWithPaymentCB(response);


		// Analytics records the league below the top division, and the legend rank once the player
		// is in the top division.
		if(!DivisionManager.instance.IsMaxDivision (User.league)) {
			AnalyticsPRINOTRA.Enter_Tournament_Payment (User.league);
		} else {
			AnalyticsPRINOTRA.Enter_Tournament_Payment (User.legendRank);
		}
	}
	#endregion
}
