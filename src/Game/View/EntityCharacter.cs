/*
 * Animated character that drives its Animator through a Walking bool, a Die trigger and one
 * trigger per EntityActionType. Animation events call back into it to play sounds and report
 * finished actions. A death state behaviour calls FinishedDeath. Initialize must store both
 * callbacks before any action or death animation ends, because they are invoked without a null
 * check. The virtual hooks let subclasses react to meditation, damage and healing.
 */
using System.Collections.Generic;
using Arithmagic.Game.Model;
using UnityEngine;
using UnityEngine.Events;

namespace Arithmagic.Game.View {
    public class EntityCharacter : MonoBehaviour {
		public enum CharacterSoundEffect {
			Death,
			Attack,
			SpellEat,
			Protect,
			TakeDamage,
			SpellChange
		}

		[SerializeField]
		protected Animator animator;
		private readonly int dieTrigger = Animator.StringToHash("Die");
        private readonly int walkingBool = Animator.StringToHash("Walking");
        private static readonly Dictionary<EntityActionType, int> actionTriggers;

        /// <summary>
        /// Hashes each enum member name once for all instances, so animator trigger names must
        /// match the EntityActionType names exactly.
        /// </summary>
        static EntityCharacter() {
			actionTriggers = new Dictionary<EntityActionType, int> ();
            EntityActionType[] actionTypes = (EntityActionType[])System.Enum.GetValues(typeof(EntityActionType));

            foreach (EntityActionType type in actionTypes) {
                actionTriggers[type] = Animator.StringToHash(type.ToString());
            }
        }

        [SerializeField]
        private Transform targetParent;
        public Transform ShieldParent { get { return this.shieldParent; } }
        [SerializeField]
        private Transform shieldParent;
        public Transform TargetParent { get { return this.targetParent; } }
        [SerializeField]
        private Transform statusPosition;
        public Transform StatusParent { get { return this.statusPosition; } }
		[SerializeField]
		private AudioSourceWrapper[] soundEffects;

        private UnityAction onDie;
        private UnityAction onActionComplete;

        public void Initialize(UnityAction onDie, UnityAction onActionComplete) {
            this.onDie = onDie;
            this.onActionComplete = onActionComplete;
        }

        public void BeginWalking() {
            animator.SetBool(walkingBool, true);
        }

        public void EndWalking() {
            animator.SetBool(walkingBool, false);
        }

        public void Die() { 
            animator.SetTrigger(dieTrigger);
        }

        /// <summary>
        /// Plays every wrapper whose name equals the enum member name, so duplicates all play; if
        /// none matches, only a warning is logged.
        /// </summary>
        public void TriggerSoundFromAnimation(CharacterSoundEffect name) {
			bool foundSound = false;

			foreach (AudioSourceWrapper sound in this.soundEffects) {
				if (sound.name == name.ToString()) {
					sound.Toggle (true);
					foundSound = true;
				}
			}

			if (!foundSound) {
				Log.Warning ("Did not toggle sound for effect: " + name);
			}
		}

		/// <summary>
		/// Called from an animation event; subclasses that override it must still invoke
		/// onActionComplete, or the pending action never completes.
		/// </summary>
		public virtual void FinishedActionAnimationEvent() {
            onActionComplete();
        }

		/// <summary>
		/// Empty base hooks, called on character instances for subclasses to fill in.
		/// </summary>
		public virtual void EnterMeditation() { }

		public virtual void ExitMeditation() { }

		public virtual void TakeDamage() { }

		public virtual void Heal() { }

        public void TakeAction(EntityActionType actionType) {
            // The lookup cannot miss for a defined enum value, because the static constructor adds
            // every value.
            animator.SetTrigger(actionTriggers[actionType]);
        }

		public void FinishedDeath() {
            onDie();
        }
    }
}
