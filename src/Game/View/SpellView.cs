/*
 * Shows one spell on screen and plays its life cycle through animators: spawning into a SpawnPoint
 * slot, replacement by flip or change animations, and consumption. Replace stores the new spell at
 * once and queues it. Each FinishedFlip call dequeues one spell and redraws the view, and
 * interaction returns only once the queue is empty. Clicks and drops from SpellControls are
 * re-dispatched through this view's own signals. Destroy starts the consume animation;
 * SpellConsumeBehaviour later calls FinishedConsume, which removes the object and fills the slot
 * from its queue.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using Arithmagic.Common.Signals;
using BRATETEC;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{

    /// <summary>
    /// Class controlling a spell in the view.
    /// </summary>
    public class SpellView : EventView
    {
        #region Serialized Fields

        [SerializeField] private Text valueText;
        [SerializeField] private Animator animator;
        [SerializeField] private Animator superAnimator;
        [SerializeField] private Transform customSpellContainer;
        [SerializeField] private GameSpells spells;
        [SerializeField] private SpellControls controls;            // Controls that set this enabled/disabled
        [SerializeField] private AudioSourceWrapper spawnSound;
        [SerializeField] private AudioSourceWrapper flipSound;
        [SerializeField] private AudioSourceWrapper castSound;

        #endregion Serialized Fields

        #region Fields

        // Animator states
        private static readonly int ConsumeTrigger = Animator.StringToHash("Consume");
        private static readonly int SpellEatenTrigger = Animator.StringToHash("SpellEaten");
        private static readonly int FlipTrigger = Animator.StringToHash("Flip");
        private static readonly int SpellChangedTrigger = Animator.StringToHash("SpellChanged");
        private static readonly int SelectedBoolean = Animator.StringToHash("Selected");
        private static readonly int FadeBoolean = Animator.StringToHash("Fade");
        /// <summary>
        /// The instantiated sprite for the current spell; it is destroyed and rebuilt on every
        /// redraw.
        /// </summary>
        private RectTransform customSpell;
        private SpawnPoint container;
        /// <summary>
        /// Spells passed to Replace that are still waiting for their flip animation to end, oldest
        /// first.
        /// </summary>
        private Queue<ISpell> storedUpdates;
        /// <summary>
        /// The latest spell from the model; it is null after Destroy.
        /// </summary>
        private ISpell spell;

        #endregion Fields

        #region Properties

        /// <summary>
        /// These signals are created in Initialize, so they are null until Initialize runs.
        /// </summary>
        public ClickedSignal clickedSignal { get; set; }
        public SpellDropSignal dropSignal { get; set; }
        /// <summary>
        /// Null when no spell is held, for example after Destroy.
        /// </summary>
        public int? SpellId => spell == null ? null : (int?)spell.Id;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Replace and FinishedFlip rely on the queue and signals created here, so this must run
        /// before them.
        /// </summary>
        public void Initialize(ISpell spell, SpawnPoint container)
        {
            UpdateSpellView(spell);
            spawnSound.Toggle(true);
            storedUpdates = new Queue<ISpell>();
            clickedSignal = new ClickedSignal();
            dropSignal = new SpellDropSignal();
            // The controls' events are re-dispatched so listeners subscribe to this view's signals
            // rather than to the controls.
            controls.droppedSignal.AddListener(id => { this.dropSignal.Dispatch(id); });
            controls.clickedSignal.AddListener(() => { this.clickedSignal.Dispatch(); });

            this.container = container;
            // The view always joins the slot's queue. It is also placed in the slot straight away,
            // but only when the slot is not full.
            if (this.container.Full)
            {
                this.container.Queue(transform);
            }
            else
            {
                this.container.Queue(transform);
                this.container.Set(transform, false);
            }
        }

        /// <summary>
        /// An unknown reason logs an error but still stores and queues the spell. Example: two
        /// replacements before the first flip ends leave two spells queued; the first FinishedFlip
        /// shows the first spell, and the second shows the second spell and restores interaction.
        /// </summary>
        public void Replace(ISpell spell, SpellReplaceReason reason)
        {
            switch (reason)
            {
                case SpellReplaceReason.Flipped:
                case SpellReplaceReason.Combined:
                    animator.SetTrigger(FlipTrigger);
                    break;
                case SpellReplaceReason.SpellChanged:
                    animator.SetTrigger(SpellChangedTrigger);
                    break;
                default:
                    Log.Error("Could not find animation for spell replace reason: " + reason);
                    break;
            }

            flipSound.Toggle(true);

            // The current spell changes before the animation plays, so GetEffect and GetOperator
            // already report the new spell.
            this.spell = spell;

            storedUpdates.Enqueue(spell);

            // Interaction stays off until FinishedFlip empties the queue.
            ToggleInteraction(false);
        }

        public void ToggleFade(bool on)
        {
            superAnimator.SetBool(FadeBoolean, on);
        }

        public void FinishedFlip()
        {
            if (storedUpdates.Count == 0)
            {
                Log.Error("Finished flip animation but there were no stored updates!");
                return;
            }

            // currentSpell is kept aside because UpdateSpellView assigns spell.
            var queuedSpell = storedUpdates.Dequeue();
            var currentSpell = spell;
            UpdateSpellView(queuedSpell);
            // The view shows the dequeued spell, but the current one stays the last replace's.
            spell = currentSpell;

            // Interaction comes back only once the last queued flip has ended.
            if (storedUpdates.Count > 0)
            {
                return;
            }

            ToggleInteraction(true);
            // The fade is cleared and the controls are reset only after the final flip.
            ResetState();
        }

        public void ToggleSelected(bool selected)
        {
            animator.SetBool(SelectedBoolean, selected);
        }

        public void ResetState()
        {
            ToggleFade(false);
            controls.ResetState();
        }

        /// <summary>
        /// spell is cleared first, so GetEffect returns a None effect while the consume animation
        /// plays. A SpellEater reason plays the eaten animation and every other reason plays the
        /// consume one; only Cast also plays the cast sound.
        /// </summary>
        public void Destroy(SpellConsumeReason reason)
        {
            ToggleInteraction(false);
            controls.CancelReset();

            spell = null;

            int triggerType = ConsumeTrigger;
            if (reason == SpellConsumeReason.SpellEater)
            {
                triggerType = SpellEatenTrigger;
            }

            switch (reason)
            {
                case SpellConsumeReason.Cast:
                    castSound.Toggle(true);
                    break;
            }

            animator.SetTrigger(triggerType);
            // Takes this view out of its slot's queue, so that a spell queued there moves in.
            container.ReleaseQueue(transform);
        }
        
        /// <summary>
        /// Falls back to SpellType.None with a value of 0 when no spell is held.
        /// </summary>
        public SpellEffect GetEffect()
        {
            if (spell == null)
            {
                return new SpellEffect(SpellType.None, 0);
            }
            return spell.Effect;
        }

        /// <summary>
        /// Expects a spell to be held; unlike GetEffect, it has no fallback.
        /// </summary>
        public Operator GetOperator()
        {
            return spell.Operator;
        }

        /// <summary>
        /// Notification from the animator that the spell has finished playing its destruction animation and needs
        /// to be removed.
        /// </summary>
        public void FinishedConsume()
        {
            // This calls Unity's object Destroy, not this class's Destroy(SpellConsumeReason). The
            // slot then takes the next queued view.
            Destroy(this.gameObject);
            container.SetFromQueue(false);
        }

        /// <summary>
        /// Update the view based on the new spell.
        /// </summary>
        /// <param name="spell">The spell which changed.</param>
        private void UpdateSpellView(ISpell spell)
        {
            this.spell = spell;
            this.name = spell.ToString();
            SetSpellSprite(spell);

            // Set to display only the value
            valueText.text = spell.Value.ToString();
        }

        /// <summary>
        /// Any previous sprite is destroyed before a new one is instantiated from the prefab looked
        /// up by type and operator. If no prefab is found, NotImplementedException is thrown.
        /// </summary>
        private void SetSpellSprite(ISpell spell)
        {
            if (customSpell)
            {
                Destroy(customSpell.gameObject);
            }
            var key = new SpellKey(spell.Type, spell.Operator);
            var customSpellPrefab = this.spells.Get(key);
            if (customSpellPrefab == null)
            {
                throw new NotImplementedException("Unsupported spell in game: " + key);
            }
            customSpell = Instantiate(customSpellPrefab, this.customSpellContainer, false);
            // Placed as the first sibling so it renders behind the container's later children.
            customSpell.transform.SetAsFirstSibling();
        }

        /// <summary>
        /// Toggle user interactions.
        /// </summary>
        /// <param name="on">true to enable interaction, false otherwise.</param>
        private void ToggleInteraction(bool on)
        {
            this.controls.ToggleInteraction(on);
        }

        #endregion Methods

        #region Inner and Anonymous Classes

        /// <summary>
        /// Carries the int passed by the controls' droppedSignal.
        /// </summary>
        public class SpellDropSignal : Signal<int>
        {
        }

        #endregion Inner and Anonymous Classes
    }
}
