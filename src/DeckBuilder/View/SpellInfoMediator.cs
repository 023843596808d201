/*
 * Passes each show-spell-info signal, a spell model plus an object to highlight, straight to
 * SpellInfoView. Listening starts on register and stops on remove.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.DeckBuilder.View {
  public class SpellInfoMediator : EventMediator {
    [Inject]
    public SpellInfoView view { get; set; }

    [Inject]
    public MTVShowSpellInfoSignal signal { get; set; }

    public override void OnRegister() {
      signal.AddListener(OnShowSpellInfo);
    }

    public override void OnRemove() {
      signal.RemoveListener(OnShowSpellInfo);
    }

    private void OnShowSpellInfo(Data.Models.Spell spell, GameObject toHighlight) {
      view.ShowInfoForSpell(spell, toHighlight);
    }
  }
}
