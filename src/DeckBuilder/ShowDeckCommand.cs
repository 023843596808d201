using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.DeckBuilder.Model;
using Arithmagic.DeckBuilder.View;
using Arithmagic.Model;
using strange.extensions.command.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Builds the deck builder from the saved deck, dropping unsaved changes: the deck, the pool,
    /// the shop with the coins, and the deck tab. Runs at the start, on reset and when leaving the
    /// shop.
    /// </summary>
    public class ShowDeckCommand : Command
    {
        [Inject]
        public IDeckBuilderLogic logic { get; set; }

        [Inject]
        public IPurchaseTracker purchaseTracker { get; set; }

        [Inject]
        public IPurchaseViewDataGenerator viewDataGenerator { get; set; }

        [Inject]
        public MTVSaveableStateUpdateSignal saveableStateUpdateSignal { get; set; }

        [Inject]
        public MTVShowDeckSignal showDeckSignal { get; set; }

        public override void Execute()
        {
            logic.Reset();
            var purchaseData = new List<PurchaseViewData>(viewDataGenerator.Generate(purchaseTracker.AllAvailable));
            var view = UnityEngine.Object.FindObjectOfType<DeckBuilderView>();
            view.Initialize(logic.Deck, logic.Pool, purchaseData, logic.MinimumInDeck, purchaseTracker.CurrencyAvailable);
            // The shop is offered only once a purchase is open.
            view.ToggleShopButton(purchaseData.Count > 0);
            // Set on the view too: at the start the mediator does not listen yet.
            view.ToggleSaveableState(logic.Saveable);
            saveableStateUpdateSignal.Dispatch(logic.Saveable);
            showDeckSignal.Dispatch();
        }
    }
}
