using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks to rebuild the deck and pool from the saved deck, as when leaving the shop.
    /// </summary>
    public class VTMRefreshDeckRequest : Signal {}
}
