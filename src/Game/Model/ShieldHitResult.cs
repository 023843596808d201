/*
 * Carries one integer from a spell hit. StackingShield.Hit fills it with a division remainder and
 * leaves the default 0 for other operators.
 */
namespace Arithmagic.Game.Model
{
    public class ShieldHitResult
    {
        public readonly int newStackingShieldValue;

        public ShieldHitResult(int newStackingShieldValue = 0)
        {
            this.newStackingShieldValue = newStackingShieldValue;
        }
    }
}
