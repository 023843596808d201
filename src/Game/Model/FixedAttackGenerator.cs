/*
 * Produces the same AttackPower on every call. With base 8 and critical 4, each attack deals 8, or
 * 12 on a critical hit.
 */
namespace Arithmagic.Game.Model
{
    public class FixedAttackGenerator : IAttackGenerator
    {
        private readonly int baseDamage;
        private readonly int critDamage;

        public FixedAttackGenerator(int baseDamage, int critDamage)
        {
            this.baseDamage = baseDamage;
            this.critDamage = critDamage;
        }

        public AttackPower Next()
        {
            return new AttackPower(baseDamage, critDamage);
        }
    }
}
