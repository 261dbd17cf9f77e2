/*
 * Keeps a fixed row of card slots for the user's hand, one per entry of handPositions. Each draw
 * puts a new card from cardPrefab into the first empty slot. It gets the card's data from the user
 * player when a GameManager is set, then either slides the card in without a flip or flips it in
 * after a delay. When a card is destroyed, the remaining cards shift left to close the gap and a
 * replacement is drawn with the standard delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandManager : MonoBehaviour {

    /// <summary>
    /// Seconds DestroyCard waits before the replacement card flips in.
    /// </summary>
    public const float standardDrawDelay = 2.5f;

    public CardUI cardPrefab;
    public GameManager gameManager;
    
    public RectTransform[] handPositions;
    public RectTransform initialPosition;

    protected List<CardUI> cards;
    /// <summary>
    /// Static, so it is shared by every hand in the scene.
    /// </summary>
    public static bool isDraggingCard = false;
    /// <summary>
    /// Set after the first draw in Update so that draw happens only once.
    /// </summary>
    protected bool _Primera_carta_robada = false;
    public SoundGameManager sound;
    void Awake()
    {
        // The slot count is fixed here. Null marks an empty slot, so once every slot is filled,
        // draws do nothing.
        cards = new List<CardUI>();
        for (int i = 0; i < handPositions.Length; i++)
        {
            cards.Add(null);
        }
    }

    private void Update()
    {
        if (_Primera_carta_robada == false)
        {
            // With no GameManager assigned, the first draw happens on the first frame.
            if ((gameManager == null) || (gameManager.gameStarted))
            {
                if (sound != null)
                {
                    sound.PlayFx("RepartirCartas", 0.2f);
                }
                DrawCardToHand();
                _Primera_carta_robada = true;
            }
        }
    }

    public RectTransform CalculateCardHandPosition(int i)
    {
        return handPositions[i];
    }

    protected int FindFirstEmptySlot()
    {
        for (int i = 0; i < cards.Count; i++)
        {
            if (cards[i] == null)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the filled slot index, or -1 when every slot already holds a card.
    /// </summary>
    int GetSlotAndDrawCardFirstStep()
    {
        int slot = FindFirstEmptySlot();
        if (slot < 0)
        {
            return -1;
        }
        cards[slot] = InstanciarCarta();
        if (gameManager != null)
        {
            cards[slot].Init(gameManager.userPlayer, gameManager.userPlayer.DrawCard(), 0);
        }
        cards[slot].InitIngameData(gameManager, this, CalculateCardHandPosition(slot));
        return slot;
    }

    public void DrawCardAnimated(float delay = standardDrawDelay)
    {
        int slot = GetSlotAndDrawCardFirstStep();
        if (slot < 0)
        {
            return;
        }
        cards[slot].transform.localScale = Vector3.one;
        StartCoroutine(InitDrawAnim(cards[slot], delay));
    }

    public void DrawCardToHand()
    {
        int slot = GetSlotAndDrawCardFirstStep();
        if (slot < 0)
        {
            return;
        }
        cards[slot].StartEntradaSinFlip();
    }

    protected CardUI InstanciarCarta()
    {
        CardUI card = Instantiate(cardPrefab);
        card.transform.SetParent(this.transform);

        card.GetComponent<RectTransform>().position = initialPosition.position;       
        return card;
    }
   
    IEnumerator InitDrawAnim(CardUI card, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (!gameManager.gameEnded)
        {
            card.StartEntradaConFlip();
            if (sound != null)
            {
                sound.PlayFx ("robo", 0.1f);
            }
        }
    }

    public virtual void DestroyCard(CardUI c)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            if (cards[i] == c)
            {
                Destroy(c.gameObject);
                cards[i] = null;
                break;
            }
        }
        ReorderHand();
        DrawCardAnimated(standardDrawDelay);
    }

    public void ReorderHand()
    {
        for (int i = 1; i < cards.Count; i++)
        {
            // One pass pushes a single gap to the end: [A, null, B, C] becomes [A, B, C, null].
            // Each moved card gets its new position and animates there.
            if (cards[i - 1] == null && cards[i])
            {
                cards[i - 1] = cards[i];
                cards[i - 1].InitIngameData(gameManager, this, CalculateCardHandPosition(i - 1));
                cards[i - 1].MoveToHand();
                cards[i] = null;
            }
        }
    }

    /// <summary>
    /// Returns the card in slot 0, which is null when that slot is empty.
    /// </summary>
    public CardUI GetRandomCard()
    {
        return cards[0];
    }
}
