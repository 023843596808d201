using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Copies of a spell were added to the working deck.
    /// </summary>
    public class MTVAddedToDeckSignal : Signal<OwnableReference, int> {}
}
