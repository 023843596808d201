/*
 * Connects one EntityView to signals that are broadcast to every entity mediator. Most handlers
 * therefore first compare the payload's id with the view's EntityId. An action runs in two steps.
 * TakeAction stores the action and starts its animation. When the view reports the animation is
 * complete, DoDamage dispatches EntityActionCompleteSignal once and clears the pending action.
 * Health updates choose between death, damage and heal animations. Drop signals are re-dispatched
 * with the character's position. Spell casting and reorientation ignore ids and apply only to the
 * player view.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View{
    public class EntityMediator : EventMediator
    {
        [Inject]
        public EntityView view { get; set; }
        [Inject]
        public EntityHealthUpdateSignal healthUpdateSignal { get; set; }
        [Inject]
        public EntityAddStatusSignal entityAddStatusSignal { get; set; }
        [Inject]
        public EntityRemoveStatusSignal entityRemoveStatusSignal { get; set; }
        [Inject]
		public MTVEntitySpawnDropsSignal spawnDropsSignal { get; set; }
		[Inject]
		public VTVSpawnDropsAtPositionSignal spawnDropsAtPositionSignal { get; set; }
        [Inject]
        public EntityTakeActionSignal takeActionSignal { get; set; }
        [Inject]
        public ConsumeSpellSignal consumeSpellSignal { get; set; }
        [Inject]
        public EntityActionCompleteSignal actionCompleteSignal { get; set; }
        [Inject]
        public EntityReachedBattlePositionSignal reachedBattlePositionSignal { get; set; }
		[Inject]
		public ReorientPlayerSignal reorientPlayerSignal { get; set; }

        /// <summary>
        /// Holds the action whose animation is playing until the view reports that the animation
        /// has finished.
        /// </summary>
        private IEntityAction nextAction;

        public override void OnRegister() {
            healthUpdateSignal.AddListener(CheckForDamage);
			entityAddStatusSignal.AddListener(AddStatus);
			entityRemoveStatusSignal.AddListener(RemoveStatus);
            takeActionSignal.AddListener(TakeAction);
            consumeSpellSignal.AddListener(CastSpell);
			spawnDropsSignal.AddListener (SpawnDrops);
			reorientPlayerSignal.AddListener (ReorientPlayer);
            view.actionAnimationCompleteSignal.AddListener(DoDamage);
            view.reachedBattlePositionSignal.AddListener(SendReachedBattlePosition);
        }

        /// <summary>
        /// Must remove every listener that OnRegister added, so a removed view no longer receives
        /// broadcasts.
        /// </summary>
        public override void OnRemove() {
            healthUpdateSignal.RemoveListener(CheckForDamage);
			entityAddStatusSignal.RemoveListener(AddStatus);
			entityRemoveStatusSignal.RemoveListener(RemoveStatus);
            takeActionSignal.RemoveListener(TakeAction);
            consumeSpellSignal.RemoveListener(CastSpell);
			spawnDropsSignal.RemoveListener (SpawnDrops);
			reorientPlayerSignal.RemoveListener (ReorientPlayer);
            view.actionAnimationCompleteSignal.RemoveListener(DoDamage);
            view.reachedBattlePositionSignal.RemoveListener(SendReachedBattlePosition);

        }

        /// <summary>
        /// Checks death first. HP 0 with DamageDone 5 plays Die. HP 10 with DamageDone 3 plays
        /// TakeDamage. HP 10 with DamageDone 0 plays Heal, including updates that change nothing.
        /// </summary>
        private void CheckForDamage(HealthUpdate update) {
            if (view.EntityId == update.Id) {
				if (update.HP <= 0) {
					view.Die ();
				} else if (update.DamageDone > 0) {
					view.TakeDamage ();
				} else {
					view.Heal ();
				}

            }
        }

        private void AddStatus(StatusUpdate statusUpdate) {
            if (view.EntityId == statusUpdate.Id) {
                view.AddStatus(statusUpdate.Status);
            }
        }

        private void RemoveStatus(StatusUpdate statusUpdate) {
            if (view.EntityId == statusUpdate.Id) {
                view.RemoveStatus(statusUpdate.Status);
            }
        }

        /// <summary>
        /// Has no id check, so it applies to whichever view is the player.
        /// </summary>
        private void CastSpell(ISpell spell, SpellConsumeReason reason) {
			// Cast spells only on drop onto character (i.e. dropped), not manapool destroys etc. (for "remove" animation)
			if (view.IsPlayer && (reason == SpellConsumeReason.Cast)) {
				view.CastSpell(spell);
			}
        }

        /// <summary>
        /// A second action that arrives before the first animation completes overwrites nextAction,
        /// and only the later action is reported as complete.
        /// </summary>
        private void TakeAction(IEntityAction action) {
            if (view.EntityId == action.EntityId) {
                nextAction = action;
                view.TakeAction(action.ActionType);
            }
        }

		private void SpawnDrops(DropViewData dropData) {
			if (dropData.entityId == view.EntityId) {
				spawnDropsAtPositionSignal.Dispatch (dropData, view.CharacterPosition);
			}
		}

        private void DoDamage() {
            // Guards against animation-complete events that arrive with no pending action, so each
            // action is reported once.
            if (nextAction == null) { return; }

            actionCompleteSignal.Dispatch(nextAction);
            nextAction = null;
        }

        private void SendReachedBattlePosition() {
            reachedBattlePositionSignal.Dispatch(view.EntityId);
        }

		/// <summary>
		/// Applies to the player view only, whatever entity sent the enemy scale.
		/// </summary>
		private void ReorientPlayer(int enemyXScale) {
            if(view.IsPlayer) {
				view.OrientToEnemyScale(enemyXScale);
            }
        }
    }
}
