/*
 * Static helpers that send purchase and player-milestone events to AppsFlyer. Every method first
 * sets the AppsFlyer customer user ID from User.id, then sends one named event, so each event is
 * tied to whoever the current player is at call time.
 */
using UnityEngine;
using System.Collections.Generic;

public class AppsFlyerPRINOTRA : MonoBehaviour {

	public static void Purchased(float precio, string currency,string revenue){

		AppsFlyer.setCurrencyCode (currency);
		AppsFlyer.setCustomerUserID (User.id.ToString ());

		Dictionary<string, string> purchaseEvent = new Dictionary<string, string>();

		purchaseEvent.Add("af_currency", currency);
		purchaseEvent.Add("af_revenue",revenue); 


		// Revenue is sent as the caller's string, so the caller decides its formatting; the
		// currency code is also set globally just above.
		AppsFlyer.trackRichEvent("af_purchase",purchaseEvent);

	}

	public static void Finish(int flips){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		// The flip count becomes the event value as text, e.g. 12 flips sends "12".
		AppsFlyer.trackEvent ("Finish_Game",flips.ToString());
	}

	public static void first_game_finished(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("first_game_finished",string.Empty);	
	}

	public static void tutorial_finished(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("tutorial_finished","0");
	}

	public static void first_pack_opened(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("first_pack_opened","0");
	}
	public static void facebook_login(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("facebook_login","0");
	}

	public static void FirstTimeDepositor(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("first_time_depositor",string.Empty);		
	}

	public static void WinFirstTwoGames(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("win_first_two_games",string.Empty);		
	}

	public static void RegistrationEvent(){
		AppsFlyer.setCustomerUserID (User.id.ToString ());
		AppsFlyer.trackEvent ("registration",string.Empty);
	}



}
