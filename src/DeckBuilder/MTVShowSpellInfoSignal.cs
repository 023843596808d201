using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Shows a spell's info, with the object to highlight.
    /// </summary>
    public class MTVShowSpellInfoSignal : Signal<Arithmagic.Data.Models.Spell, UnityEngine.GameObject> {}
}
