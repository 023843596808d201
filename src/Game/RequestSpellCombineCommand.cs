/*
 * Records the injected combination as the pending combine request in the shared ISpellActions,
 * replacing any earlier one. Nothing is applied here.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class RequestSpellCombineCommand : Command
    {
        [Inject]
        public ISpellActions spellActions { get; set; }

        [Inject]
        public SpellDrop combination { get; set; }

        public override void Execute()
        {
            spellActions.QueueCombine(combination);
        }
    }
}
