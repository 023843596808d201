/*
 * Looks up the colour set for an ownable reference. The first matching entry wins, and a reference
 * with no entry gets defaultColour.
 */
using Arithmagic;
using UnityEngine;

[CreateAssetMenu(fileName = "OwnableColours", menuName = "ScriptableObjects/OwnableColours")]
public class OwnableColours : ScriptableObject
{
    public OwnableColour[] colours;
    public Color defaultColour = Color.black;

    public Color Get(OwnableReference reference)
    {
        foreach (var colour in colours)
        {
            if (colour.reference == reference)
            {
                return colour.color;
            }
        }

        return defaultColour;
    }
}
