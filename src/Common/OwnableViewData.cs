/*
 * Immutable bundle of an ownable's reference, type and quantity, set once in the constructor and
 * never changed afterwards.
 */
namespace Arithmagic.Common
{
    public class OwnableViewData
    {
        public readonly OwnableReference Reference;
        public readonly OwnableType Type;
        public readonly int Quantity;

        public OwnableViewData(OwnableReference reference, OwnableType type, int quantity)
        {
            Reference = reference;
            Type = type;
            Quantity = quantity;
        }
    }
}
