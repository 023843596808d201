/*
 * Takes its spell and quantity from injection and asks the deck logic, which refuses a spell with
 * no owned record, a quantity of zero or less, or more copies than owned. On success the added
 * signal goes first, then the saveable state read after the change.
 */
using Arithmagic.DeckBuilder.Model;
using strange.extensions.command.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Adds copies to the working deck; a refused change sends nothing.
    /// </summary>
    public class AddToDeckCommand : Command
    {
        [Inject]
        public OwnableReference spell { get; set; }

        [Inject]
        public int quantity { get; set; }

        [Inject]
        public IDeckBuilderLogic logic { get; set; }

        [Inject]
        public MTVAddedToDeckSignal addedSignal { get; set; }

        [Inject]
        public MTVSaveableStateUpdateSignal saveableStateUpdateSignal { get; set; }

        public override void Execute()
        {
            if (logic.AddToDeck(spell, quantity))
            {
                addedSignal.Dispatch(spell, quantity);
                saveableStateUpdateSignal.Dispatch(logic.Saveable);
            }
        }
    }
}
