/*
 * Registers SpellPurchaseListView with the mediation framework without reacting to anything; both
 * lifecycle hooks are empty.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View {
  public class SpellPurchaseListMediator : EventMediator {
    [Inject]
    public SpellPurchaseListView view { get; set; }

    public override void OnRegister() {
    }

    public override void OnRemove() {
    }
  }
}
