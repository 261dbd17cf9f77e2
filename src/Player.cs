/*
 * Holds one player's score, identity fields and the pool of line-up cards that draws come from.
 * Start calls LoadLineUp, which subclasses override to fill remainingLineUpCards. DrawCard then
 * takes a random card out of that pool so it cannot be drawn again, and returns null once the pool
 * is empty. Bot players are those whose user ID is "0", and only they get a sprite, chosen once
 * from the Bots resources.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public const int MAX_DIVISION = 20;

    public int score;

    /// <summary>
    /// Keyed by card Id so a drawn card can be removed by its Id.
    /// </summary>
    protected Dictionary<int,CardData> remainingLineUpCards;
    public int afkPlayCounter = 0;
    
    int teamID;
    int division;
    string username;
    string facebookID;
    string userID;
    private Sprite sprite;

    void Start()
    {
        LoadLineUp();
    }

    public virtual void DestroyCard(CardUI c)
    {
        Destroy(c.gameObject);
    }

    /// <summary>
    /// Adds x, default 1, and returns the new total.
    /// </summary>
    public int scorePoint(int x = 1)
    {
        score += x;
        return score;
    }

    public int getScore()
    {
        return score;
    }

    public void DoStart(){
        Start();
    }

    public virtual CardData DrawCard()
    {
        CardData drawnCard = GetRandomCard();
		if(drawnCard == null)
		{
			return null;
		}
        remainingLineUpCards.Remove(drawnCard.Id);
        return drawnCard;
    }

    protected virtual CardData GetRandomCard()
    {
        if (remainingLineUpCards.Count <= 0)
        {
            return null;
        }

        System.Random rnd = new System.Random();
        // Copies the values to a list and picks an index from 0 to Count - 1 with equal chance.
        List<CardData> temp = remainingLineUpCards.Values.ToList();
        int max = remainingLineUpCards.Count;
        return temp[rnd.Next(max)];
    }

    public virtual void LoadLineUp()
    {
    }

    public virtual void PlayAFK()
    {
    }

    public int GetTeamID()
    {
        return teamID;
    }

    public void SetTeamID(int newTeamID)
    {
        teamID = newTeamID;
    }

    public int GetDivision()
    {
        // Caps the reported division at MAX_DIVISION; the stored value is left as set.
        if(division > MAX_DIVISION)
        {
            return MAX_DIVISION;
        }
        return division;
    }

    public void SetDivision(int newDivision)
    {
        division = newDivision;
    }

    public string GetUsername()
    {
        if (username == null)
            return string.Empty;
        return username;
    }

    public void SetUsername(string newUsername)
    {
        username = newUsername;
    }

    public string GetFacebookID()
    {
        if (facebookID == null)
            return string.Empty;
        return facebookID;
    }

    public void SetFacebookID(string id)
    {
        facebookID = id;
    }

    public void SetUserID(string newUserID)
    {
        userID = newUserID;
    }

    public string GetUserID()
    {
        return userID;
    }

    public bool IsBot()
    {
        return userID == "0";
    }

    /// <summary>
    /// Returns early once a sprite exists, so a bot keeps the same image on later calls.
    /// </summary>
    void LoadRandomImage()
    {
        if (sprite != null)
        {
            return;
        }
        // The upper bound is exclusive for ints, so this picks Bot_1 to Bot_6. A missing texture
        // falls back to Bots/default.
        int random = UnityEngine.Random.Range(1, 7);
        string path = "Bots/Bot_" + random;
        Texture2D texture = Resources.Load(path) as Texture2D;
        if (texture == null)
        {
            texture = Resources.Load("Bots/default") as Texture2D;
        }
        float width = texture.width;
        float height = texture.height;
        sprite = Sprite.Create(texture, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f), 1f);
    }

    public Sprite GetSprite()
    {
        if (!IsBot())
        {
            return null;
        }
        LoadRandomImage();
        return sprite;
    }
}
