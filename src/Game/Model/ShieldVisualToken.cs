/*
 * One display token of a shield: its kind, its text and an optional operator used as a color key,
 * which defaults to null. All three are set once at construction.
 */
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class ShieldVisualToken
    {
        public ShieldVisualToken(ShieldVisualTokenType type, string value, Operator? colorKey = null)
        {
            Type = type;
            Value = value;
            ColorKey = colorKey;
        }

        public ShieldVisualTokenType Type { get; private set; }

        public string Value { get; private set; }

        public Operator? ColorKey { get; private set; }
    }
}
