/*
 * Features that can be locked, and a lock status with a just-unlocked step between locked and
 * unlocked.
 */
namespace Arithmagic
{
	public enum Feature
	{
		SkillUpgrades,
		SpellBook
	}
	
	public enum FeatureLockStatus
	{
		Locked,
		JustUnlocked,
		Unlocked
	}
}
