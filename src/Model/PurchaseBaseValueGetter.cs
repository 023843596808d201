using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Model
{
    /// <summary>
    /// The value owned now: the number of copies of a spell, or the quantity of anything else.
    /// </summary>
    public class PurchaseBaseValueGetter : IPurchaseBaseValueGetter
    {
        [Inject]
        public IPlayerOwnedDataStore playerOwned { get; set; }

        [Inject]
        public IPlayerSpellDataStore playerSpells { get; set; }

        public int Get(OwnableType type, OwnableReference reference)
        {
            if (type == OwnableType.Spell)
            {
                PlayerSpell spell = playerSpells.Get(reference);
                return spell == null ? 0 : spell.Quantity;
            }
            return playerOwned.GetOrCreate(type, reference).Quantity;
        }
    }
}
