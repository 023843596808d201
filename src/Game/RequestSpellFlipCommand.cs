/*
 * Records the injected spell id as the pending flip request, overwriting any flip that is already
 * pending.
 */
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class RequestSpellFlipCommand : Command
    {
        [Inject]
        public ISpellActions spellActions { get; set; }

        [Inject]
        public int spellId { get; set; }

        public override void Execute()
        {
            spellActions.QueueFlip(spellId);
        }
    }
}
