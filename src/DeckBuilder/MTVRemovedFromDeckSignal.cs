using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Copies of a spell were taken from the working deck.
    /// </summary>
    public class MTVRemovedFromDeckSignal : Signal<OwnableReference, int> {}
}
