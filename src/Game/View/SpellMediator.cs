/*
 * Ties one SpellView to the game's spell signals. Incoming signals reach every spell mediator, so
 * each handler acts only when the spell id matches this view, then consumes, replaces or resets
 * the view. The view's own click and drop events go out as flip and combine signals carrying this
 * view's spell id. OnRemove drops the same listeners that OnRegister added.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class SpellMediator : EventMediator
    {
        [Inject] public SpellView view { get; set; }

        [Inject] public ConsumeSpellSignal consumeSpellSignal { get; set; }
        [Inject] public RawConsumeSpellSignal rawConsumeSpellSignal { get; set; }
        [Inject] public SpellToggleSelectedSignal spellToggleSelectedSignal { get; set; }
        [Inject] public SelectSpellSignal selectSpellSignal { get; set; }
        [Inject] public SpellFlipSignal flipSpellSignal { get; set; }
        [Inject] public DragSpellCombineSignal spellCombineSignal { get; set; }
        [Inject] public MTVResetSpellSignal resetSpellSignal { get; set; }
        [Inject] public ManaPoolReplaceSpellSignal manaPoolReplaceSpellSignal { get; set; }
        [Inject] public ManaPoolReplaceOtherSpellSignal manaPoolReplaceOtherSpellSignal { get; set; }

        public override void OnRegister()
        {
            consumeSpellSignal.AddListener(TryToConsumeSpell);
            rawConsumeSpellSignal.AddListener(TryToConsumeSpellRaw);
            manaPoolReplaceSpellSignal.AddListener(TryToReplaceSpell);
            spellToggleSelectedSignal.AddListener(ToggleSpellSelected);
            manaPoolReplaceOtherSpellSignal.AddListener(TryToReplaceWithOtherSpell);
            resetSpellSignal.AddListener(ResetSpell);

            view.clickedSignal.AddListener(FlipSpell);
            view.dropSignal.AddListener(CombineSpells);
        }

        public override void OnRemove()
        {
            consumeSpellSignal.RemoveListener(TryToConsumeSpell);
            rawConsumeSpellSignal.RemoveListener(TryToConsumeSpellRaw);
            manaPoolReplaceSpellSignal.RemoveListener(TryToReplaceSpell);
            manaPoolReplaceOtherSpellSignal.RemoveListener(TryToReplaceWithOtherSpell);
            spellToggleSelectedSignal.RemoveListener(ToggleSpellSelected);
            resetSpellSignal.RemoveListener(ResetSpell);

            view.clickedSignal.RemoveListener(FlipSpell);
            view.dropSignal.RemoveListener(CombineSpells);
        }

        private void ToggleSpellSelected(int spellId, bool selected)
        {
            // SpellId is nullable, and a view with no id never equals an int, so it ignores every
            // id-based signal.
            if (view.SpellId == spellId)
            {
                view.ToggleSelected(selected);
            }
        }

        private void TryToConsumeSpell(ISpell spell, SpellConsumeReason reason)
        {
            if (view.SpellId == spell.Id)
            {
                ConsumeSpell(reason);
            }
        }

        private void TryToConsumeSpellRaw(int spellId)
        {
            if (view.SpellId == spellId)
            {
                // The raw signal carries only an id, so it is always treated as a cast.
                ConsumeSpell(SpellConsumeReason.Cast);
            }
        }

        private void TryToReplaceSpell(ISpell newSpell, SpellReplaceReason reason)
        {
            // This handler matches on the new spell's own id, so it covers a replacement that
            // keeps the id; the next handler covers a new spell with a different id.
            if (view.SpellId == newSpell.Id)
            {
                view.Replace(newSpell, reason);
            }
        }

        private void TryToReplaceWithOtherSpell(int originalId, ISpell newSpell, SpellReplaceReason reason)
        {
            if (view.SpellId == originalId)
            {
                view.Replace(newSpell, reason);
            }
        }

        private void SelectSpell()
        {
            // The !view check uses Unity's test, so a destroyed view sends nothing, and neither
            // does a view without an id.
            if (!view || view.SpellId == null) return;
            selectSpellSignal.Dispatch(view.SpellId.Value);
        }

        private void FlipSpell()
        {
            if (!view || view.SpellId == null) return;
            flipSpellSignal.Dispatch(view.SpellId.Value);
        }

        private void CombineSpells(int otherSpellId)
        {
            if (!view || view.SpellId == null) return;
            // SpellDrop gets the id from the drop event first and this view's id second.
            spellCombineSignal.Dispatch(new SpellDrop(otherSpellId, view.SpellId.Value));
        }

        private void ConsumeSpell(SpellConsumeReason reason)
        {
            // Skips a view that Unity already treats as destroyed.
            if (view)
            {
                this.view.Destroy(reason);
            }
        }

        private void ResetSpell(int spellId)
        {
            if (!view || view.SpellId == null) return;
            // Only the matching spell resets; every other mediator ignores the broadcast.
            if(view.SpellId.Value == spellId)
            {
                view.ResetState();
            }
        }
    }
}
