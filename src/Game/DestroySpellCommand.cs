/*
 * Removes the spell with the injected id from the mana pool at the current time. It then announces
 * that spell as garbaged, which keeps discarding distinct from casting or combining for listeners.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class DestroySpellCommand : Command
    {
        [Inject]
        public IManaPool manaPool { get; set; }
        
        [Inject]
        public ConsumeSpellSignal consumeSpellSignal { get; set; }

        [Inject]
        public int spellId { get; set; }

        public override void Execute()
        {   
            var spell = manaPool.ConsumeSpell(SystemTime.Now, spellId);
            consumeSpellSignal.Dispatch(spell, SpellConsumeReason.Garbaged);
        }
    }
}
