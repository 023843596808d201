/*
 * Holds the two parts of one attack's damage. TotalDamage adds the critical part only on a
 * critical hit, so base 10 with critical 5 gives 15 when critical and 10 otherwise.
 */
namespace Arithmagic.Game.Model
{
    public class AttackPower
    {
        public AttackPower(int baseDamage, int criticalDamage)
        {
            BaseDamage = baseDamage;
            CriticalDamage = criticalDamage;
        }

        public int BaseDamage { get; private set; }
        public int CriticalDamage { get; private set; }
        
        public int TotalDamage(bool critical)
        {
            return BaseDamage + (critical ? CriticalDamage : 0);
        }
    }
}
