using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks to add copies of a spell to the working deck.
    /// </summary>
    public class VTMAddToDeckRequest : Signal<OwnableReference, int> {}
}
