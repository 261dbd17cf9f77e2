/*
 * Tutorial version of the hand. It deals one card on the first Update and lets the sequences move
 * cards between the tutorial anchors and the normal hand layout. It also switches glow and
 * selection blocking per card. After a card is destroyed it refills the hand, except during the
 * drag-and-drop step. Empty slots are kept as null entries, which the loops skip.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialHandManager : HandManager {
	public List<RectTransform> posicionesTutorial;

	void Update () {
		if (!_Primera_carta_robada) {
			if (sound != null)
				sound.PlayFx("RepartirCartas", 0.2f);
			//Una carta predefinida una vez se ha cargado la image server (solamente se hace una vez)
			DrawCardToHand();
			// The flag is set after the draw, so this block runs on the first frame only.
			_Primera_carta_robada = true;
		}
	}

	private RectTransform CalculateTutorialSequenceCardPosition(int i) {
		// Slot i maps straight to the i-th tutorial anchor, so posicionesTutorial needs at least
		// as many entries as the hand has slots.
		return posicionesTutorial[i];
	}

	public void MoveCardsToTutorialPosition() {
        for (int i = 0; i < cards.Count; i++) {
            if (cards[i] != null) {
                cards[i].SetHandPosition(CalculateTutorialSequenceCardPosition(i));
                cards[i].MoveToHand();
            }
        }
	}

	public void MoveCardsToHand() {
        for (int i = 0; i < cards.Count; i++) {
            if (cards[i] != null) {
                cards[i].SetHandPosition(CalculateCardHandPosition(i));
                cards[i].MoveToHand();
            }
        }
	}

    public void GlowCardsInHand() {
        foreach(CardUI card in cards) {
            if(card != null) {
                card.ShowCardGlow();
            }
        }
    }

    public void DisableGlowCardsInHand() {
        foreach (CardUI card in cards) {
            if (card != null) {
                card.HideCardGlow();
            }
        }
    }

    public void GlowCardSkill(int slot) {
        if(cards[slot] != null) {
            cards [slot].ShowCardGlowNumber ();
        }
    }

    public void DisableGlowCardSkill(int slot) {
        if(cards[slot] != null) {
            cards[slot].HideCardGlowNumber();
        }
    }

    public void BlockSelectionExceptCard(int cardIndex) {
		for (int i=0; i<cards.Count; i++) {
			if (cards [i] != null && i != cardIndex) {
				cards [i].SetCardBlocked (true);
			}
			// The chosen card is unblocked on every pass, so it always ends unblocked;
			// cards[cardIndex] must not be null.
			cards [cardIndex].SetCardBlocked (false);
		}
    }
    public void BlockSelectionAllCards() {
        foreach (CardUI card in cards) {
			if (card != null) {
				card.SetCardBlocked (true);
			}
        }
    }

    public void UnBlockSelectionAllCards() {
        foreach (CardUI card in cards) {
			if (card != null) {
				card.SetCardBlocked (false);
			}
        }
    }

    public override void DestroyCard(CardUI c) {
        for (int i = 0; i < cards.Count; i++) {
			if (cards [i] == c) {
				Destroy (c.gameObject);
				// The slot is set to null rather than removed, so the other cards keep their
				// indices until ReorderHand runs.
				cards [i] = null;
				break;
			}
        }
        ReorderHand();
		// During drag-and-drop no replacement is drawn, so the hand stays one card short.
		if (gameManager.GetTutorialSequence () != TutorialSequenceManager.TutorialSequences.DRAG_DROP) {
			DrawCardAnimated(standardDrawDelay);
		}        
    }
}
