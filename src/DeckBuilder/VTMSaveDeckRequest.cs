using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks to keep the working deck.
    /// </summary>
    public class VTMSaveDeckRequest : Signal {}
}
