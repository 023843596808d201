/*
 * Pairs an ownable reference with its type; ToString joins both enum names with no separator,
 * reference first.
 */
namespace Arithmagic
{
    public struct OwnableKey
    {
        public readonly OwnableReference Reference;
        public readonly OwnableType Type;

        public OwnableKey(OwnableReference reference, OwnableType type)
        {
            Reference = reference;
            Type = type;
        }

        public override string ToString()
        {
            return Reference.ToString() + Type.ToString();
        }
    }
}
