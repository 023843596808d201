/*
 * Value type pairing an ownable type with a reference; Key builds a fresh OwnableKey from both,
 * and Equals treats two upgrades as equal only when both fields match.
 */
namespace Arithmagic.Common
{
    public struct Upgrade
    {
        public readonly OwnableType Type;
        public readonly OwnableReference Reference;

        public Upgrade(OwnableType type, OwnableReference reference)
        {
            Type = type;
            Reference = reference;
        }

        public OwnableKey Key { get { return new OwnableKey(Reference, Type); } }

        public bool Equals(Upgrade upgrade)
        {
            return Type == upgrade.Type && Reference == upgrade.Reference;
        }
    }
}
