/*
 * Categories of ownable items, such as currency, spells and player attributes.
 */
namespace Arithmagic
{
    public enum OwnableType
    {
		Special,
		PlayerAttribute,
    	SkillPoint,
		Currency,
		Purchase,
		Spell
    }
}
