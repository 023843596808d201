using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View
{
    /// <summary>
    /// Moves the first-time spell book tutorial on: each multiplication spell taken from the deck
    /// is a step, and saving the deck finishes it.
    /// </summary>
    public class DeckBuilderFTUEMediator : EventMediator
    {
        [Inject]
        public DeckBuilderFTUEView view { get; set; }

        [Inject]
        public MTVRemovedFromDeckSignal removedSignal { get; set; }

        [Inject]
        public VTMSaveDeckRequest saveRequest { get; set; }

        public override void OnRegister()
        {
            removedSignal.AddListener(OnRemoved);
            saveRequest.AddListener(OnSave);
        }

        public override void OnRemove()
        {
            removedSignal.RemoveListener(OnRemoved);
            saveRequest.RemoveListener(OnSave);
        }

        private void OnRemoved(OwnableReference reference, int quantity)
        {
            // Inactive tutorials ignore the deck's changes.
            if (view.gameObject.activeSelf && reference == OwnableReference.BasicMultiplicationSpell)
            {
                view.NextStep();
            }
        }

        private void OnSave()
        {
            if (view.gameObject.activeSelf)
            {
                view.Finish();
            }
        }
    }
}
