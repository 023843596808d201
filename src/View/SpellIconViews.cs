/*
 * Asset that maps each ownable reference to the RectTransform prefab used as its spell icon.
 */
using Arithmagic.Data.Models;
using UnityEngine;

namespace Arithmagic.View
{
    [CreateAssetMenu(fileName = "SpellIconViews", menuName = "ScriptableObjects/SpellIconViews")]
    public class SpellIconViews : PrefabDictionary<OwnableReference, RectTransform>
    {
    }
}
