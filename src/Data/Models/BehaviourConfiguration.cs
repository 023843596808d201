/*
 * Groups an enemy's behaviours with the random interval between actions; Enemy.DamagePerSecond
 * divides each attack's average power by this interval's average.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class BehaviourConfiguration
    {
        public RandomValue SecondsBetweenActions;
        public Behaviour[] Behaviours;

        public BehaviourConfiguration(RandomValue secondsBetweenAttacks, Behaviour behaviour)
        {
            this.SecondsBetweenActions = secondsBetweenAttacks;
            this.Behaviours = new Behaviour[] { behaviour };
        }

        /// <summary>
        /// The params array is stored as passed, so a caller's array is shared; a call with no
        /// behaviours stores an empty array.
        /// </summary>
        public BehaviourConfiguration(RandomValue secondsBetweenAttacks, params Behaviour[] behaviours)
        {
            this.SecondsBetweenActions = secondsBetweenAttacks;
            this.Behaviours = behaviours;
        }
    }
}
