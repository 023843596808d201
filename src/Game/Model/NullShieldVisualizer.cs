/*
 * Visualizer used when there is no shield: empty text, value 0 and the Null view type. Each read
 * of Tokens builds a new empty list, so changes a caller makes to one list never carry over.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class NullShieldVisualizer : IShieldVisualizer
    {
        public string Display
        {
            get { return string.Empty; }
        }

        public int Value
        {
            get { return 0; }
        }

        public ShieldType ViewType
        {
            get { return ShieldType.Null; }
        }

        public List<ShieldVisualToken> Tokens
        {
            get { return new List<ShieldVisualToken>(); }
        }
    }
}
