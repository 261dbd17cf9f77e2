/*
 * Persistent singleton that maps a division number to a configured colour and answers simple
 * questions about divisions. Awake keeps it across scene loads and reassigns instance, so the most
 * recently awakened copy is the one used.
 */
using System.Collections.Generic;
using UnityEngine;

public class DivisionManager : MonoBehaviour
{
    public static DivisionManager instance;

    [System.Serializable]
    public struct ColorDivisionRange
    {
        public int min;
        public int max;
        public Color color;
    }

    public List<ColorDivisionRange> rangeDivision;

    [Tooltip("Divisiones en las que al subir por primera vez mostraremos un popup tutorial")]
    public int[] divisionesConPopup;

    private void Awake()
    {
        DontDestroyOnLoad(this);
        instance = this;
    }


    public Color GetColor(int userDivision)
    {
        foreach (ColorDivisionRange range in rangeDivision)
        {
            // A range matches when max ≤ division ≤ min, inclusive. The first matching range wins,
            // and no match returns transparent black.
            if (range.max <= userDivision && range.min >= userDivision )
            {
                return range.color;
            }
        }

        return new Color();
    }

    public bool IsMaxDivision(int userDivision)
    {
        if(userDivision == 0)
        {
            return true;
        }

        return false;
    }

    public bool IsMaxRange(int userDivision)
    {
        // The last list entry is treated as the top range; an empty list throws.
        ColorDivisionRange maxRange = rangeDivision[rangeDivision.Count-1];

        return (maxRange.max <= userDivision && maxRange.min >= userDivision);
    }

    public bool IsDivisionConPopup(int userDivision)
    {
        return Extensions.Contains(divisionesConPopup, userDivision);
    }
}
