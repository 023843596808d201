/*
 * Store names; skill upgrades is the only one.
 */
namespace Arithmagic
{
	public enum StoreName
	{
		SkillUpgrades
	}
}
