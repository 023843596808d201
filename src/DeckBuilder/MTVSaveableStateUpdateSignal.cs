using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Tells the views whether the working deck may be saved.
    /// </summary>
    public class MTVSaveableStateUpdateSignal : Signal<bool> {}
}
