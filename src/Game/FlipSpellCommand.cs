/*
 * Flips the spell with the injected id and sends the flipped card as a Flipped replacement. When
 * the "SpellFlip" rule is off, nothing changes and no signal is sent.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class FlipSpellCommand : Command
    {
        [Inject]
        public IManaPool manaPool { get; set; }

        [Inject]
        public IGameRules gameRules { get; set; }

        [Inject]
        public ManaPoolReplaceSpellSignal replaceSpellSignal { get; set; }

        [Inject]
        public int spellId { get; set; }

        public override void Execute()
        {
            if (!gameRules.IsEnabled("SpellFlip"))
            {
                return;
            }

            var flippedCard = manaPool.Flip(spellId);
            
            replaceSpellSignal.Dispatch(flippedCard, SpellReplaceReason.Flipped);
        }
    }
}
