/*
 * Handles dropping one spell onto another. If combining is disabled or the pair is incompatible,
 * the dragged spell is reset. If either spell divides by zero, the whole pool is wiped. Otherwise
 * the pool combines the pair, the used spells are announced as consumed, and the bottom spell's
 * slot is replaced by the new spell.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using BRATETEC;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class DragCombineSpellCommand : Command
    {
        [Inject]
        public IManaPool manaPool { get; set; }

        [Inject]
        public IGameRules gameRules { get; set; }
        
        [Inject]
        public ConsumeSpellSignal consumeSpellSignal { get; set; }
        
        [Inject]
        public ManaPoolReplaceOtherSpellSignal replaceSpellSignal { get; set; }

        [Inject]
        public MTVResetSpellSignal resetSpellSignal { get; set; }
        
        [Inject]
        public SpellDrop spellDrop { get; set; }

        public override void Execute()
        {
            var now = SystemTime.Now;

            // Top first, then bottom; the same list feeds the compatibility check, the zero check
            // and Combine.
            var selectedSpells = new List<int> { spellDrop.TopSpellId, spellDrop.BottomSpellId };

            // A rejected drop only resets the dragged top spell; the pool itself is left
            // unchanged.
            if (!gameRules.IsEnabled("SpellCombination") || !manaPool.CombinationCompatible(selectedSpells))
            {
                resetSpellSignal.Dispatch(spellDrop.TopSpellId);
                return;
            }

            // The zero check runs before combining, so a division by zero among the pair clears
            // every spell instead of producing a combination.
            if (CheckForDivideByZero(selectedSpells))
            {
                ClearAllSpells();
                return;
            }

            CombineSpells(now, selectedSpells);
        }
        
        /// <summary>
        /// Returns true at the first spell that is a division by 0. Ids the pool returns null for
        /// are skipped.
        /// </summary>
        private bool CheckForDivideByZero(List<int> selectedSpells)
        {
            var result = false;
            foreach (var spellId in selectedSpells)
            {
                var spell = manaPool.Get(spellId);
                if (spell != null && spell.Operator == Operator.Division && spell.Value == 0)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Each spell is announced as cast before Clear, so listeners receive every spell still
        /// held at that moment.
        /// </summary>
        private void ClearAllSpells()
        {
            foreach (var spell in manaPool.AllSpells)
            {
                consumeSpellSignal.Dispatch(spell, SpellConsumeReason.Cast);
            }
            manaPool.Clear();
        }

        private void CombineSpells(DateTime now, List<int> selectedSpells)
        {
            SpellCombination result = manaPool.Combine(now, selectedSpells);

            // When a new spell exists, the bottom spell is not announced, because its slot is
            // replaced below. For example, dropping spell 5 onto spell 7 consumes 5 and replaces
            // 7. If NewSpell is null, every old spell, bottom included, is consumed.
            foreach (var spell in result.OldSpells)
            {
                if (spell.Id != spellDrop.BottomSpellId || result.NewSpell == null)
                {
                    consumeSpellSignal.Dispatch(spell, SpellConsumeReason.Combined);
                }
            }

            if (result.NewSpell != null)
            {
                replaceSpellSignal.Dispatch(spellDrop.BottomSpellId, result.NewSpell, SpellReplaceReason.Combined);
            }
        }
    }
}
