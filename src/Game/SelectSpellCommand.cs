using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class SelectSpellCommand : Command
    {
        [Inject]
        public int spellId { get; set; }

        [Inject]
        public ISelectionState selectionState { get; set; }

        [Inject]
        public SpellCastSignal spellCastSignal { get; set; }

        [Inject]
        public SpellFlipSignal spellFlipSignal { get; set; }

        [Inject]
        public SpellDestroySignal spellDestroySignal { get; set; }

        /// <summary>
        /// Only the cast signal is dispatched, at the selected entity; the flip and destroy signals
        /// are injected but not used here.
        /// </summary>
        public override void Execute()
        {
            spellCastSignal.Dispatch(new SpellDroppedOnEnemySignal.Data(selectionState.Selected.GetValueOrDefault(), spellId));
        }
    }
}
