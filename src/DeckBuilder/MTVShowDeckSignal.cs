using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Tells the deck builder to show the deck tab.
    /// </summary>
    public class MTVShowDeckSignal : Signal {}
}
