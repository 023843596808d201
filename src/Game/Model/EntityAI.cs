/*
 * Times an entity's actions and chooses which behaviour acts. GetAction fires only when the timer
 * is running and has ended; it then picks among the eligible behaviours by weight and restarts the
 * timer. Pause and PrepareForAction let status effects stop the timer and start it again.
 */
using System;
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class EntityAI : IEntityAI
    {
        private readonly ITimer timer;
        private readonly List<Weighted<IEntityBehaviour>> behaviours;

        /// <summary>
        /// With no timer, this AI never acts, and Pause and PrepareForAction do nothing.
        /// </summary>
        public EntityAI() : this(null, new List<Weighted<IEntityBehaviour>>())
        {
        }

        public EntityAI(ITimer timer, List<Weighted<IEntityBehaviour>> behaviours) {
            this.timer = timer;
            this.behaviours = behaviours;
        }

        public IEntityAction GetAction(GameState state) {
            if (timer == null) {
                return null;
            }

            // A timer that is not running produces no action, even if IsEnded would report true.
            if (!timer.IsRunning() || !timer.IsEnded(state.now)) {
                return null;
            }

            IEntityBehaviour behaviour = ChooseBehaviour(state);
            // If no behaviour is eligible, the timer is left as it is, so the AI tries again on
            // the next update.
            if (behaviour == null) {
                return null;
            }

            // The timer restarts before the behaviour runs, so a behaviour that returns null still
            // uses up this turn.
            timer.Start(state.now);
            return behaviour.GetAction(state);
        }

        public IEntityAction GetReaction(GameState state) {
            return null;
        }

        public void Pause(DateTime time) {
            if (timer == null) {
                return;
            }
            timer.Pause(time);
        }

        public void PrepareForAction(DateTime now) {
            if (timer == null) {
                return;
            }
            timer.Start(now);
        }

        private IEntityBehaviour ChooseBehaviour(GameState state) {
            var choices = new List<Weighted<IEntityBehaviour>>();
            foreach (var behaviour in behaviours) {
                if (behaviour.item.IsEligibleIn(state)) {
                    choices.Add(behaviour);
                }
            }
            return choices.WeightedRandom();
        }
    }
}
