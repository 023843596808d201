using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks to take copies of a spell from the working deck.
    /// </summary>
    public class VTMRemoveFromDeckRequest : Signal<OwnableReference, int> {}
}
