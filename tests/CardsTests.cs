/*
 * Drives the card album, the lineup and the sell overlay with taps and drags, checking the CardUI
 * objects on screen against the User and CardData values behind them. CardFaces instead builds a
 * single card from the prefab and checks which face pieces Init turns on.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestHost;

public class CardsTests
{
	static CardUI Card(string name) { return GameObject.Find(name).GetComponent<CardUI>(); }

	[Fact]
	public void LineUpByTapAndDragUpToSixteen()
	{
		TestHost.Boot();
		// Once these three are out, 13 remain, as the count of 15 after two are added back shows.
		foreach (int id in new[] { 13, 14, 15 })
			User.lineUpCards.Remove(id);
		Open("Selection");
		ExampleHost.Tap("Card_13");
		ExampleHost.Drag("Card_14", "LineUpArea");
		Assert.True(User.lineUpCards.ContainsKey(13) && User.lineUpCards.ContainsKey(14));
		Assert.Equal("C. Leroy", GameObject.Find("LineUp_14").GetComponent<CardUI>().nameText.text);
		// Released in the top half: back to the album.
		ExampleHost.Drag("Card_15", "AlbumLeft");
		Assert.Equal(15, User.lineUpCards.Count);
		Assert.True(Card("Card_15").CaraA.activeSelf);
		ExampleHost.Tap("Card_15");
		Assert.Equal(16, User.lineUpCards.Count);
		// The next page: the new card glows with its icon, and a 17th card is refused.
		ExampleHost.Drag("AlbumRight", "AlbumLeft");
		// The drag from AlbumRight onto AlbumLeft above turned the album to the next page, where
		// Card_17 is.
		Assert.True(Card("Card_17").newIcon.activeSelf && Card("Card_17").glowLines.activeSelf);
		ExampleHost.Drag("Card_17", "LineUpArea");
		Assert.Equal(16, User.lineUpCards.Count);
		Assert.Null(GameObject.Find("LineUp_16"));
		NoErrors();
		// After reopening Selection and turning to the same page, the seen card no longer carries
		// its new mark.
		Open("Selection");
		ExampleHost.Drag("AlbumRight", "AlbumLeft");
		Assert.False(Card("Card_17").newIcon.activeSelf);
	}

	[Fact]
	public void SellOverlayPriceAndSale()
	{
		TestHost.Boot();
		Open("Collection");
		// Card_1 opens no sell overlay. Card_15 offers 50 coins, the price the server takes from
		// its config for that card's rarity.
		ExampleHost.Tap("Card_1");
		Assert.Null(GameObject.Find("SellCardOverlay"));
		CardData card = CardRepository.GetCardData(15);
		int coins = User.coins, count = card.counter;
		ExampleHost.Tap("Card_15");
		Assert.Equal("Sell a card for 50", GameObject.Find("SellText").GetComponent<UnityEngine.UI.Text>().text);
		ExampleHost.Tap("SellCancel");
		Assert.Equal(count, card.counter);
		ExampleHost.Tap("Card_15");
		ExampleHost.Tap("SellConfirm");
		Assert.Equal(coins + 50, User.coins);
		Assert.Equal(count - 1, card.counter);
		Assert.Equal("x" + (count - 1), Card("Card_15").counterText.text);
		Assert.Null(GameObject.Find("SellCardOverlay"));
		Assert.Contains(EngineHost.Logs, l => l.StartsWith("[Server] sell card 15 for 50"));
		NoErrors();
	}

	[Theory]
	[InlineData(2, false, false, 1)]
	[InlineData(2, true, true, 3)]
	[InlineData(4, true, true, 1)]
	public void CardFaces(int rarity, bool shiny, bool active, int counter)
	{
		TestHost.Boot();
		CardUI c = Object.Instantiate(EngineHost.GetPrefab(CardUIPrefab.PATH)).GetComponent<CardUI>();
		// Once active, the top value 10 shows as A and the right value 2 as 2; team 3 gives the
		// acronym shown while inactive.
		CardData data = new CardData(99, "Test", 3, rarity, 10, 7, 10, 2, false, 1, shiny);
		data.setCounter(counter);
		c.Init(data, false, active);
		Assert.Equal(active, c.PiezasActivado.activeSelf);
		Assert.Equal(!active, c.PiezasBloqueado.activeSelf);
		Assert.Equal(active ? "A" : "", c.topText.text);
		Assert.Equal(active ? "2" : "", c.rightText.text);
		Assert.Equal(rarity, c.imgPerlasRareza.Count(p => p.gameObject.activeSelf));
		// Rarity 4 takes the max-rarity shiny set instead of the regular one.
		Assert.Equal(shiny && rarity < 4, c.shinyPieces[0].activeSelf);
		Assert.Equal(shiny && rarity == 4, c.shinyPiecesMaxRarity[0].activeSelf);
		Assert.Equal(!shiny, c.nonShinyPieces[0].activeSelf);
		Assert.Equal(counter > 1, c.counterBlock.activeSelf);
		// The text is checked only against x3 because the cases use counters of 1 and 3.
		Assert.Equal(counter > 1 ? "x3" : "", c.counterText.text);
		Assert.Equal(active ? "" : FranchiseUtil.getTeamAcronymById(3), c.teamName.text);
		Assert.Equal("GK", c.positionText.text);
		NoErrors();
	}
}
