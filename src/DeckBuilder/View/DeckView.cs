/*
 * Lists the deck as one DeckSpellView per copy, with copies of the same spell kept next to each
 * other. Initialize rebuilds the list from scratch. AddSpell and RemoveSpell change it step by
 * step and keep a running total. Each change dims every card except the changed spell, then a
 * coroutine restores them all after a delay. ToggleSaveable colours the background and labels
 * white or red.
 */
using System.Collections;
using System.Collections.Generic;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.DeckBuilder.View {
public class DeckView: EventView {
  [SerializeField]
  private PrefabInstantiator deckSpellInstantiator;

  [SerializeField]
  private Image deckBackground;

  [SerializeField]
  private Text totalText;

  [SerializeField]
  private Text minimumText;

  /// <summary>
  /// Running count of card views, shown as "Total: n". AddSpell and RemoveSpell change it by the
  /// quantity they are given, not by recounting the list.
  /// </summary>
  private int total;

  /// <summary>
  /// Handle to the pending re-highlight, so a newer change can cancel it and restart the delay.
  /// </summary>
  private Coroutine rehighlightCoroutine;

  [SerializeField]
  private float secondsUntilRehighlight = 1f;

  private List<DeckSpellView> spells = new List<DeckSpellView>();

  /// <summary>
  /// Existing card views are destroyed first, so a second call replaces the list instead of adding
  /// to it. A DeckSpell with Quantity 3 yields three views and adds 3 to total.
  /// </summary>
  public void Initialize(IEnumerable<DeckSpell> deckSpells, int minimum) {
    for (int i = 0; i < spells.Count; i++) {
      Destroy(spells[i].gameObject);
    }

    spells.Clear();
    var deckData = new List<DeckSpell>(deckSpells);
    total = 0;

    for (int i = 0; i < deckData.Count; i++) {
      for (int j = 0; j < deckData[i].Quantity; j++) {
        DeckSpellView deckSpell = deckSpellInstantiator.InstantiateOneOfMany<DeckSpellView>();
        spells.Add(deckSpell);
        deckSpell.Initialize(deckData[i].Reference);
        ++total;
      }
    }

    SetTotalText();
    minimumText.text = "minimum: " + minimum;
  }

  public void AddSpell(OwnableReference reference, int quantity) {
    for (int i = 0; i < quantity; ++i) {
      // The new copy is inserted at the index of the last matching copy, so it joins its group.
      // For example, [A, A, B] plus one A gives [A, A(new), A, B]. With no match the card is
      // appended. The sibling index is the list index plus one, so the transform order stays one
      // ahead of the list position.
      int index = spells.FindLastIndex(s => s.Reference == reference);

      if (index == -1) {
        index = spells.Count;
      }

      DeckSpellView spell = deckSpellInstantiator.InstantiateOneOfMany<DeckSpellView>();
      spell.Initialize(reference);
      spells.Insert(index, spell);
      spell.transform.SetSiblingIndex(index + 1);
    }

    ToggleHighlight(reference);
    total += quantity;
    SetTotalText();
  }

  public void RemoveSpell(OwnableReference reference, int quantity) {
    for (int i = 0; i < quantity; ++i) {
      // Each pass takes the last matching card view out of the list and destroys its object.
      DeckSpellView spell = spells.FindLast(s => s.Reference == reference);
      spells.Remove(spell);
      Destroy(spell.gameObject);
    }

    ToggleHighlight(reference);
    total -= quantity;
    SetTotalText();
  }

  public void ToggleSaveable(bool saveable) {
      deckBackground.color = saveable ? Color.white : Color.red;
      totalText.color = saveable ? Color.white : Color.red;
      minimumText.color = saveable ? Color.white : Color.red;
    }

  private void SetTotalText() {
    totalText.text = "Total: " + total;
  }

  /// <summary>
  /// Dims every card whose reference differs from the given one and restarts the delay. For
  /// example, after adding B, the A cards stay dimmed for secondsUntilRehighlight seconds.
  /// </summary>
  private void ToggleHighlight(OwnableReference reference) {
    if (rehighlightCoroutine != null) {
      StopCoroutine(rehighlightCoroutine);
    }

    foreach (DeckSpellView spell in spells) {
      spell.ToggleHighlight(spell.Reference == reference);
    }

    rehighlightCoroutine = StartCoroutine(HighlightAll());
  }

  private IEnumerator HighlightAll() {
    yield return new WaitForSeconds(secondsUntilRehighlight);

    foreach (DeckSpellView spell in spells) {
      spell.ToggleHighlight(true);
    }
  }
}
}
