/*
 * Runs once per purchase request with the Upgrade injected: it looks up the next purchase by the
 * upgrade's key, and on a refusal returns before anything is changed or sent. Otherwise the input
 * is consumed, the output granted, one Purchase of the upgrade's reference recorded and the data
 * persisted, and only then are the views told of the cost and given the row rebuilt from the
 * tracker's current state.
 */
using Arithmagic.Common.Signals;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// Buys the next purchase of an item: takes its input, grants its output, counts the purchase
    /// and saves. Refused when no purchase is left or the currency does not cover the input.
    /// </summary>
    public class PurchaseCommand : Command
    {
        [Inject]
        public Upgrade upgrade { get; set; }

        [Inject]
        public IPurchaseTracker purchaseTracker { get; set; }

        [Inject]
        public IPurchaseViewDataGenerator viewDataGenerator { get; set; }

        [Inject]
        public IPlayerOwnedDataStore playerOwned { get; set; }

        [Inject]
        public IPlayerSpellDataStore playerSpells { get; set; }

        [Inject]
        public MTVDeductCostSignal deductCostSignal { get; set; }

        [Inject]
        public MTVUpdateUpgradeSignal updateSignal { get; set; }

        [Inject]
        public PersistDataSignal persistDataSignal { get; set; }

        public override void Execute()
        {
            Purchase purchase = purchaseTracker.NextPurchase(upgrade.Key);
            // The cost may equal the currency: 40 coins buy a 40-coin purchase, 39 do not.
            if (purchase == null || purchaseTracker.CurrencyAvailable < purchase.Input.Quantity)
            {
                return;
            }

            playerOwned.Consume(purchase.Input);
            // Spell outputs go to the spell store; every other type goes to the owned store.
            if (purchase.Output.TypeEnum == OwnableType.Spell)
            {
                playerSpells.GrantSpell(purchase.Output);
            }
            else
            {
                playerOwned.Grant(purchase.Output);
            }
            playerOwned.Grant(new Ownable(upgrade.Reference, OwnableType.Purchase, 1));
            persistDataSignal.Dispatch();

            deductCostSignal.Dispatch(new OwnableViewData(purchase.Input.ReferenceEnum, purchase.Input.TypeEnum, purchase.Input.Quantity));
            updateSignal.Dispatch(viewDataGenerator.GenerateSingle(upgrade.Type, upgrade.Reference, purchaseTracker.AllAvailable[upgrade.Key]));
        }
    }
}
