using strange.extensions.signal.impl;

namespace Arithmagic.DeckBuilder {

    /// <summary>
    /// Asks for a spell's info, with the object to highlight.
    /// </summary>
    public class VTMViewSpellInfoRequest : Signal<OwnableReference, UnityEngine.GameObject> {}
}
