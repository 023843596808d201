/*
 * Passes model-side deck signals to the injected DeckView. Added and removed spell counts become
 * AddSpell and RemoveSpell calls, and saveable-state updates recolour the view. The mediator keeps
 * no state; listeners are attached on register and detached on remove.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View {
	
	public class DeckMediator : EventMediator {
		
		[Inject]
		public DeckView view { get; set; }

		[Inject]
		public MTVAddedToDeckSignal addedSignal { get; set; }

		[Inject]
		public MTVRemovedFromDeckSignal removedSignal { get; set; }

    [Inject]
    public MTVSaveableStateUpdateSignal saveableStateUpdateSignal { get; set; }

    public override void OnRegister() {
			addedSignal.AddListener(OnAdded);
			removedSignal.AddListener(OnRemoved);
      saveableStateUpdateSignal.AddListener(OnSaveStateUpdate);
    }

		public override void OnRemove() {
			addedSignal.RemoveListener(OnAdded);
			removedSignal.RemoveListener(OnRemoved);
      saveableStateUpdateSignal.RemoveListener(OnSaveStateUpdate);
    }

    /// <summary>
    /// The quantity is passed on unchanged, and DeckView removes that many matching card views.
    /// </summary>
    private void OnRemoved(OwnableReference reference, int quantity) {
      view.RemoveSpell(reference, quantity);
    }

		private void OnAdded(OwnableReference reference, int quantity) {
      view.AddSpell(reference, quantity);
		}

    private void OnSaveStateUpdate(bool saveable) {
      view.ToggleSaveable(saveable);
    }

  }

}
