/*
 * Kinds of notification: more skill points, or a new spell available.
 */
namespace Arithmagic
{
    public enum NotificationType
    {
		SkillPointCountIncrease,
		NewSpellAvailable
	}
}
