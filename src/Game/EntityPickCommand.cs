/*
 * Handles a pick of a battle entity. Ids the battle does not contain are ignored. Any other
 * selected entity is deselected, with a false toggle dispatched, before the picked one is selected
 * and a true toggle is dispatched.
 */
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class EntityPickCommand : Command
    {
        [Inject]
        public ISelectionState selectionState { get; set; }

        [Inject]
        public EntityToggleSelectSignal selectedSignal { get; set; }

        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public int pickedEntityId { get; set; }

        public override void Execute()
        {
            if (!battle.HasEntity(pickedEntityId)) return;

            var selectedId = selectionState.Selected;
            if (selectedId.HasValue)
            {
                if (selectedId.Value != pickedEntityId)
                {
                    selectedSignal.Dispatch(selectedId.Value, false);
                    selectionState.Deselect();
                }
            }

            // The int? comparison is true when nothing is selected. Selected 3, pick 5: dispatch
            // (3,false), then (5,true). Picking the entity that is already selected changes
            // nothing.
            if (selectedId != pickedEntityId)
            {
                selectionState.Select(pickedEntityId);
                selectedSignal.Dispatch(pickedEntityId, true);
            }
        }
    }
}
