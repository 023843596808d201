using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Fired once when the deck builder context is set up.
    /// </summary>
    public class StartSignal : Signal {}
}
