/*
 * Immutable snapshot of an entity's health after a change: reference, id, current and maximum HP,
 * damage done, death and critical-hit flags, and faction.
 */
using Arithmagic.Game.Common;

namespace Arithmagic.Game.Model {
public class HealthUpdate {
	public readonly string Reference; 
    public readonly int Id;
    public readonly int HP;
    public readonly int MaxHP;
    public readonly int DamageDone;
	public readonly bool Dead;
    public readonly bool CriticalHitInflicted;

	public readonly EntityFaction Faction;

    /// <summary>
    /// Copy constructor that copies every field one to one; passing null throws
    /// NullReferenceException when the first field is read.
    /// </summary>
    public HealthUpdate(HealthUpdate update) : this(update.Reference, update.Id, update.HP,
		update.MaxHP, update.DamageDone, update.Dead, update.CriticalHitInflicted, update.Faction) { }

    public HealthUpdate(string reference, int id, int hp, int maxHp, int damageDone, 
            bool dead, bool criticalHit, EntityFaction faction) {

		Reference = reference;
        Id = id;
        HP = hp;
        MaxHP = maxHp;
        DamageDone = damageDone;
		Dead = dead;
        CriticalHitInflicted = criticalHit;
		Faction = faction;
    }
}
}
