/*
 * Applies an entity's finished action by its type. Attack and Protect go through the battle and
 * forward the resulting health update or statuses. SpellEat removes a targeted spell from the mana
 * pool. SpellChange swaps a targeted spell for a random one. Each effect is announced through its
 * matching signal.
 */
using Arithmagic.Data.Models;
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using Arithmagic.View;
using strange.extensions.command.impl;
using Arithmagic.Game.Level.Model;

namespace Arithmagic.Game
{
    public class EntityCompleteActionCommand : Command
    {
        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public IManaPool manaPool { get; set; }
        
        [Inject]
        public IEntityAction entityAction { get; set; }
        
        [Inject]
        public EntityAddStatusSignal entityAddStatusSignal { get; set; }
        
        [Inject]
        public EntityHealthUpdateSignal entityHealthUpdateSignal { get; set; }
        
        [Inject]
        public ConsumeSpellSignal consumeSpellSignal { get; set; }

        [Inject]
        public ManaPoolReplaceSpellSignal replaceSpellSignal { get; set; }

        public override void Execute()
        {
            // Action types not handled here do nothing.
            switch (entityAction.ActionType)
            {
                case EntityActionType.Attack:
                    Attack();
                    break;
                case EntityActionType.SpellEat:
                    SpellEat();
                    break;
                case EntityActionType.Protect:
                    Protect();
                    break;
                case EntityActionType.SpellChange:
                    SpellChange();
                    break;
            }
        }

        /// <summary>
        /// Targets are tried in order, and the first one the pool actually yields is eaten, so at
        /// most one spell is consumed per action; if none yields, nothing is signalled.
        /// </summary>
        private void SpellEat()
        {
            ISpell spell = null;
            foreach (var targetId in entityAction.TargetIds)
            {
                spell = manaPool.ConsumeSpell(SystemTime.Now, targetId);
                if (spell != null)
                {
                    break;
                }
            }
            
            if (spell != null)
            {
                consumeSpellSignal.Dispatch(spell, SpellConsumeReason.SpellEater);
            }
        }
        
        /// <summary>
        /// Picks the first target still in the pool; the pool switches it randomly, and the
        /// returned spell is sent as a replacement with reason SpellChanged.
        /// </summary>
        private void SpellChange()
        {
            ISpell spell = null;
            foreach (var targetId in entityAction.TargetIds)
            {
                if (manaPool.HasSpell(targetId))
                {
                    spell = manaPool.Get(targetId);
                    break;
                }
            }
            
            if (spell != null)
            {
                spell = manaPool.RandomlySwitchSpell(spell.Id);
                replaceSpellSignal.Dispatch(spell, SpellReplaceReason.SpellChanged);
            }
        }

        /// <summary>
        /// A null health update means the attack had no health effect, so no signal is sent.
        /// </summary>
        private void Attack()
        {
            var healthUpdate = battle.Attack(entityAction);
            if (healthUpdate != null)
            {
                entityHealthUpdateSignal.Dispatch(healthUpdate);
            }
        }

        /// <summary>
        /// Every status returned by Protect is announced separately; an empty result sends nothing.
        /// </summary>
        private void Protect()
        {
            var statuses = battle.Protect(SystemTime.Now, entityAction);
            foreach (var status in statuses)
            {
                entityAddStatusSignal.Dispatch(status);
            }
        }
    }
}
