/*
 * Builds the pool list with one PoolSpellView per supplied spell, indexed by reference. Calling
 * Initialize again destroys the previous entries before creating new ones.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.DeckBuilder.View {
  public class PoolView : EventView {
    [SerializeField]
    private PrefabInstantiator poolSpellInstantiator;

    private Dictionary<OwnableReference, PoolSpellView> spells = new Dictionary<OwnableReference, PoolSpellView>();

    public void Initialize(IEnumerable<PoolSpell> poolSpells) {
      foreach (KeyValuePair<OwnableReference, PoolSpellView> pair in spells) {
        Destroy(pair.Value.gameObject);
      }
      
      spells.Clear();

      foreach (PoolSpell poolSpell in poolSpells) {
        var spell = poolSpellInstantiator.InstantiateOneOfMany<PoolSpellView>();
        spell.Initialize(poolSpell);
        // The indexer assignment means a repeated reference replaces the dictionary entry instead
        // of throwing, so only the last view for it stays in the map.
        spells[poolSpell.Reference] = spell;
      }
    }
  }
}
