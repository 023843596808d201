/*
 * Declares an empty marker component for spell icon containers, and a ScriptableObject asset that
 * maps each reference to such a prefab.
 */
using UnityEngine;

namespace Arithmagic.DeckBuilder.View {

  public class SlottedSpell : MonoBehaviour {

  }

  [CreateAssetMenu(fileName = "SlottedSpells", menuName = "ScriptableObjects/SlottedSpells")]
  public class SlottedSpells : PrefabDictionary<OwnableReference, SlottedSpell> { }
}
