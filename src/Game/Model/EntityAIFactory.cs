/*
 * Builds an EntityAI from a data-model behaviour configuration. Each configured behaviour is
 * matched by type to a runtime behaviour, stamped with the entity id, and given its configured
 * weight. The action timer is built from the configuration's SecondsBetweenActions value.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public static class EntityAIFactory
    {
        /// <summary>
        /// Every attack behaviour built here uses this 20% critical chance; the configuration does
        /// not set it.
        /// </summary>
        private const float CRITICAL_HIT_CHANCE = 0.2f;

        public static IEntityAI Create(IRandomValueGenerator randomValueGenerator, BehaviourConfiguration behaviourConfiguration, int id)
        {
            var behaviours = new List<Weighted<IEntityBehaviour>>();
            foreach (var behaviour in behaviourConfiguration.Behaviours)
            {
                IEntityBehaviour entityBehaviour = null;
                // The type checks run in order, so a configuration object that matched more than
                // one test would get the first matching runtime behaviour.
                if (behaviour is Data.Models.AttackBehaviour)
                {
                    var attackBehaviour = behaviour as Data.Models.AttackBehaviour;
                    // Base damage and the critical bonus fraction are both drawn from configured
                    // values on each attack, through RandomAttackGenerator.
                    var attackGenerator = new RandomAttackGenerator(attackBehaviour.AttackPower.Getter(randomValueGenerator), attackBehaviour.CriticalHitDamageBonus.Getter(randomValueGenerator));
                    entityBehaviour = new AttackBehaviour(id, CRITICAL_HIT_CHANCE, randomValueGenerator, attackGenerator);
                }
                else if (behaviour is Data.Models.SpellEatBehaviour)
                {
                    entityBehaviour = new SpellEatBehaviour(id);
                }
                else if (behaviour is Data.Models.ProtectBehaviour)
                {
                    entityBehaviour = new ProtectBehaviour(id, (behaviour as Data.Models.ProtectBehaviour).maxTargets);
                }else if (behaviour is Data.Models.SpellChangeBehaviour)
                {
                    entityBehaviour = new SpellChangeBehaviour(id);
                }

                // Any behaviour type not handled above makes creation throw, so each new
                // configuration type needs its own branch here.
                if (entityBehaviour == null)
                {
                    throw new NotImplementedException("Unexpected behaviour: " + behaviour.GetType());
                }
                
                behaviours.Add(new Weighted<IEntityBehaviour>(behaviour.Weight, entityBehaviour));
            }

            var timer = TimerFactory.Create(behaviourConfiguration.SecondsBetweenActions.Getter(randomValueGenerator));
            return new EntityAI(timer, behaviours);
        }
    }
}
