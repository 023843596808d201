/*
 * Identifiers for everything the player can own: a setup flag, skill points, soft currency,
 * health, tunable attributes and each spell.
 */
namespace Arithmagic
{
    public enum OwnableReference
    {
		InitialOwnablesGranted,
		SkillPoint,
		SoftCurrency,
		Health,
		// Attributes
		SpellGenerationTimeMilliseconds,
		StunDurationMilliseconds,
		HealValueMultiplier,
		// Spells
		BasicAdditionSpell,
		BasicSubtractionSpell,
		BasicMultiplicationSpell,
		BasicDivisionSpell,
		BasicHealSpell,
		StunningAdditionSpell,
		StunningSubtractionSpell,
		DoubleAdditionSpell,
		DoubleSubtractionSpell,
		UniformMultiplicationSpell,
		UniformDivisionSpell
    }
}
