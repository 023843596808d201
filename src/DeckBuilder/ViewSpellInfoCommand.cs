using Arithmagic.Data;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Looks up the spell's reference data and shows its info beside the given object.
    /// </summary>
    public class ViewSpellInfoCommand : Command
    {
        [Inject]
        public OwnableReference reference { get; set; }

        [Inject]
        public GameObject toHighlight { get; set; }

        [Inject]
        public ISpellDataStore spellData { get; set; }

        [Inject]
        public MTVShowSpellInfoSignal showSpellInfoSignal { get; set; }

        public override void Execute()
        {
            showSpellInfoSignal.Dispatch(spellData.Get(reference), toHighlight);
        }
    }
}
