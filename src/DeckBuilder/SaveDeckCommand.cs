using Arithmagic.Common.Signals;
using Arithmagic.DeckBuilder.Model;
using strange.extensions.command.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Keeps the working deck in the player's spells and saves it.
    /// </summary>
    public class SaveDeckCommand : Command
    {
        [Inject]
        public IDeckBuilderLogic logic { get; set; }

        [Inject]
        public PersistDataSignal persistDataSignal { get; set; }

        public override void Execute()
        {
            logic.Save();
            persistDataSignal.Dispatch();
        }
    }
}
