/*
 * Takes its spell and quantity from injection and asks the deck logic, which refuses a spell not
 * in the deck, a quantity of zero or less, or more copies than the deck holds. On success the
 * removed signal goes first, then the saveable state read after the change.
 */
using Arithmagic.DeckBuilder.Model;
using strange.extensions.command.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Takes copies from the working deck; a refused change sends nothing.
    /// </summary>
    public class RemoveFromDeckCommand : Command
    {
        [Inject]
        public OwnableReference spell { get; set; }

        [Inject]
        public int quantity { get; set; }

        [Inject]
        public IDeckBuilderLogic logic { get; set; }

        [Inject]
        public MTVRemovedFromDeckSignal removedSignal { get; set; }

        [Inject]
        public MTVSaveableStateUpdateSignal saveableStateUpdateSignal { get; set; }

        public override void Execute()
        {
            if (logic.RemoveFromDeck(spell, quantity))
            {
                removedSignal.Dispatch(spell, quantity);
                saveableStateUpdateSignal.Dispatch(logic.Saveable);
            }
        }
    }
}
