/*
 * Connects one pool entry to the deck model. Its add and subtract clicks become requests for one
 * copy of the entry's spell. The info click requests a spell info display, passing the entry's
 * icon container. Model add and remove broadcasts update the entry's counts. Every pool entry's
 * mediator hears every broadcast, so each one filters by its own reference.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View {

  public class PoolSpellMediator : EventMediator {

    [Inject]
    public PoolSpellView view { get; set; }

    [Inject]
    public VTMAddToDeckRequest addRequest { get; set; }

    [Inject]
    public VTMRemoveFromDeckRequest removeRequest { get; set; }

    [Inject]
    public VTMViewSpellInfoRequest infoRequest { get; set; }

    [Inject]
    public MTVAddedToDeckSignal addedSignal { get; set; }

    [Inject]
    public MTVRemovedFromDeckSignal removedSignal { get; set; }

    public override void OnRegister() {
      view.addSignal.AddListener(OnAdd);
      view.subtractSignal.AddListener(OnSubtract);
      view.infoSignal.AddListener(OnInfo);
      addedSignal.AddListener(OnAddedToDeck);
      removedSignal.AddListener(OnRemovedFromDeck);
    }

    public override void OnRemove() {
      view.addSignal.RemoveListener(OnAdd);
      view.subtractSignal.RemoveListener(OnSubtract);
      view.infoSignal.RemoveListener(OnInfo);
      addedSignal.RemoveListener(OnAddedToDeck);
      removedSignal.RemoveListener(OnRemovedFromDeck);
    }

    private void OnSubtract() {
      // Each click asks for exactly one copy. The view disables the add and subtract buttons at
      // the 0 and total limits.
      removeRequest.Dispatch(view.Reference, 1);
    }

    private void OnAdd() {
      addRequest.Dispatch(view.Reference, 1);
    }

    private void OnInfo() {
      infoRequest.Dispatch(view.Reference, view.CustomSpell);
    }

    /// <summary>
    /// Only the entry whose reference equals the broadcast one applies the change; all other
    /// entries ignore it.
    /// </summary>
    private void OnRemovedFromDeck(OwnableReference reference, int quantity) {
      if (reference == view.Reference) {
        view.RemoveFromDeck(quantity);
      }
    }

    private void OnAddedToDeck(OwnableReference reference, int quantity) {
      if (reference == view.Reference) {
        view.AddToDeck(quantity);
      }
    }

  }

}
