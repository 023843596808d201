using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks to drop the unsaved changes to the deck.
    /// </summary>
    public class VTMResetDeckRequest : Signal {}
}
