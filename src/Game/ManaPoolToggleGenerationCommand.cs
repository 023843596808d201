/*
 * Pauses or resumes mana pool generation at the current time: true unpauses and false pauses.
 */
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class ManaPoolToggleGenerationCommand : Command
    {
        [Inject]
        public bool on { get; set; }

        [Inject]
        public IManaPool manaPool { get; set; }

        public override void Execute()
        {
            if (on)
            {
                manaPool.Unpause(SystemTime.Now);
            }
            else
            {
                manaPool.Pause(SystemTime.Now);
            }
        }
    }
}
