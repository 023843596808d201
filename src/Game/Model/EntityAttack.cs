/*
 * Immutable record of one attack, holding who attacked whom, the damage and whether it was a
 * critical hit, all set once by the constructor.
 */
using UnityEngine;
using Arithmagic.Game.Common;

namespace Arithmagic.Game.Model
{
	public class EntityAttack
	{
	    public readonly int AttackerId;
	    public readonly int TargetId;
	    public readonly int Damage;
	    public readonly bool CriticalHit;

	    public EntityAttack(int attackerId, int targetId, int damage, bool critical) {
	        AttackerId = attackerId;
	        TargetId = targetId;
	        Damage = damage;
	        CriticalHit = critical;
	    }
	}
}
