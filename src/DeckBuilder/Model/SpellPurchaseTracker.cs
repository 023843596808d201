using Arithmagic.Model;

namespace Arithmagic.DeckBuilder.Model
{
    /// <summary>
    /// The spell shop: spells bought with soft currency.
    /// </summary>
    public class SpellPurchaseTracker : PurchaseTracker
    {
        public SpellPurchaseTracker() : base(OwnableType.Spell, OwnableType.Currency, OwnableReference.SoftCurrency)
        {
        }
    }
}
