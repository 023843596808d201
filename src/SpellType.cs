/*
 * Kinds of spell: attack, heal, stun, or None.
 */
namespace Arithmagic
{
	public enum SpellType
	{
		None,
		Attack,
		Heal,
		Stun
	}
}
