/*
 * Fills in the match header once from the two players, then copies both scores into their texts
 * every frame. Until SetHeaderInfo runs, user is unset and Update does nothing, so the header can
 * exist before the match starts. Division colours come from DivisionManager.
 */
using UnityEngine;
using UnityEngine.UI;

// Names, divisions in their colours, the bot's avatar, scores.
public class HeaderManager : MonoBehaviour {
	public GameObject header;
	public Text userName, rivalName, userDivision, rivalDivision, userScore, rivalScore;
	public Image userDivisionBg, rivalDivisionBg, rivalAvatar;
	Player user, rival;

	public void SetHeaderInfo(Player userPlayer, Player rivalPlayer) {
		user = userPlayer;
		rival = rivalPlayer;
		SetPlayer(user, userName, userDivision, userDivisionBg);
		SetPlayer(rival, rivalName, rivalDivision, rivalDivisionBg);
		rivalAvatar.sprite = rival.GetSprite();
	}

	void SetPlayer(Player p, Text playerName, Text division, Image divisionBg) {
		playerName.text = p.GetUsername();
		division.text = p.GetDivision().ToString();
		divisionBg.color = DivisionManager.instance.GetColor(p.GetDivision());
	}

	public void ActiveHeader() {
		header.SetActive(true);
	}

	void Update() {
		if (!user) {
			return;
		}
		userScore.text = user.getScore().ToString();
		rivalScore.text = rival.getScore().ToString();
	}
}
