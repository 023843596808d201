/*
 * Presents a fixed hit-point count as a stacking shield, giving it as a number, as text, and as a
 * single display token.
 */
using BRATETEC;
using System.Collections.Generic;

namespace Arithmagic.Game.Model {
    public class StackingShieldVisualizer : IShieldVisualizer {
        /// <summary>
        /// Set once in the constructor and read by every property.
        /// </summary>
        private readonly int hp;

        public StackingShieldVisualizer(int hp) {
            this.hp = hp;
        }

        public string Display {
            get {
                return hp.ToString();
            }
        }

        public int Value {
            get {
                return hp;
            }
        }

        public ShieldType ViewType {
            get {
                return ShieldType.Stacking;
            }
        }

        public List<ShieldVisualToken> Tokens {
            get {
                // A new list is built on each read, so a caller changing it does not affect later
                // reads.
                List<ShieldVisualToken> tokens = new List<ShieldVisualToken>();
                // For example, hp 5 yields one Numeric token whose text is "5".
                tokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Numeric, Display));
                return tokens;
            }
        }
    }
}
