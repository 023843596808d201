/*
 * Connects the spell purchase view's info button to the spell info request. It listens while
 * registered, stops listening on removal, and on each click sends the view's spell reference and
 * icon object.
 */
using strange.extensions.mediation.impl;

namespace Arithmagic.DeckBuilder.View
{
    public class SpellPurchaseMediator : EventMediator
    {
        [Inject]
        public SpellPurchaseView view { get; set; }

        [Inject]
        public VTMViewSpellInfoRequest infoRequest { get; set; }

        public override void OnRegister()
        {
            view.infoSignal.AddListener(OnInfo);
        }

        public override void OnRemove()
        {
            view.infoSignal.RemoveListener(OnInfo);
        }

        private void OnInfo()
        {
            infoRequest.Dispatch(view.Reference, view.Icon);
        }
    }
}
