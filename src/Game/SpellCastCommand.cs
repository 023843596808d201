/*
 * Resolves a spell dropped onto an entity. It rejects the cast when casting is disabled or a
 * non-heal spell targets the player, and clears a spell id the pool no longer knows. Otherwise it
 * consumes the spell and then applies it. A division by zero wipes the pool, attack and stun
 * spells hit the target, and heal spells heal the player. Every cast that gets past the checks
 * ends with the spell announced as cast.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.View;
using BRATETEC;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class SpellCastCommand : Command
    {
        [Inject]
        public ConsumeSpellSignal consumeSpellSignal { get; set; }
        
        [Inject]
        public RawConsumeSpellSignal rawConsumeSpellSignal { get; set; }

        [Inject]
        public EntityModifyShieldSignal enemyModifyShieldSignal { get; set; }

        [Inject]
        public EntityHealthUpdateSignal entityHealthUpdateSignal { get; set; }

        [Inject]
        public EntityShieldUpdateSignal entityShieldUpdateSignal { get; set; }

        [Inject]
        public EntityAddStatusSignal entityAddStatusSignal { get; set; }
        
        [Inject]
        public MTVResetSpellSignal resetSpellSignal { get; set; }

        [Inject]
        public IManaPool manaPool { get; set; }

        [Inject]
        public IGameRules gameRules { get; set; }

        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public SpellDroppedOnEnemySignal.Data spellDropData { get; set; }
        
        public override void Execute()
        {
            // A disabled cast only resets the dragged spell; the pool is unchanged.
            if (gameRules.IsDisabled("SpellCast"))
            {
                resetSpellSignal.Dispatch(spellDropData.SpellId);
                return;
            }

            var spell = manaPool.Get(spellDropData.SpellId);
            // An id the pool does not know is removed by id alone, since there is no spell object
            // to send.
            if (spell == null)
            {
                Log.Error("Spell that was attempted to be cast was null. Sending consume signal so it disappears.");
                rawConsumeSpellSignal.Dispatch(spellDropData.SpellId);
                return;
            }
            
            // Only heal spells may be dropped on the player; anything else returns to its place.
            if (battle.IsPlayer(spellDropData.EnemyId) && spell.Type != SpellType.Heal)
            {
                resetSpellSignal.Dispatch(spell.Id);
                return;
            }

            manaPool.ConsumeSpell(SystemTime.Now, spellDropData.SpellId);

            // A division by zero applies no attack or heal; each remaining pool spell is
            // announced, and then the pool is cleared.
            if (spell.Operator == Operator.Division && spell.Value == 0)
            {
                foreach (var currentSpell in manaPool.AllSpells)
                {
                    consumeSpellSignal.Dispatch(currentSpell, SpellConsumeReason.Cast);
                }
                manaPool.Clear();
            }
            else
            {
                var enemyId = spellDropData.EnemyId;
                // Attack and Stun share one path; other spell types have no effect beyond being
                // consumed.
                switch (spell.Type)
                {
                    case SpellType.Attack:
                    case SpellType.Stun:
                        Attack(spell, enemyId);
                        break;
                    case SpellType.Heal:
                        Heal(spell);
                        break;
                }
            }

            consumeSpellSignal.Dispatch(spell, SpellConsumeReason.Cast);
        }

        private void Heal(ISpell spell)
        {
            // Addition heals by Value, and any other operator passes the negated Value: Addition 4
            // gives +4, Subtraction 4 gives -4.
            var healthUpdate = battle.HealPlayer(spell.Operator == Operator.Addition ? spell.Value : -spell.Value);
            entityHealthUpdateSignal.Dispatch(healthUpdate);
        }

        private void Attack(ISpell spell, int enemyId)
        {
            var castResult = battle.HitWithSpell(enemyId, SystemTime.Now, spell);

            // A null status list means the hit added no statuses.
            if (castResult.AddedStatusEffects != null)
            {
                foreach (var addStatus in castResult.AddedStatusEffects)
                {
                    entityAddStatusSignal.Dispatch(addStatus);
                }
            }

            if (castResult.ShieldUpdate != null)
            {
                // The shield change is sent twice: once with the shield id, visualizer and spell
                // for the modify effect, then as a generic shield update.
                enemyModifyShieldSignal.Dispatch(enemyId, castResult.ShieldUpdate.CurrentShield.shieldId, castResult.ShieldVisualizer, spell);
                entityShieldUpdateSignal.Dispatch(castResult.ShieldUpdate);
            }
        }
    }
}
