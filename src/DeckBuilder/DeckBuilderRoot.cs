using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Creates the deck builder context when the scene awakes.
    /// </summary>
    public class DeckBuilderRoot : ContextView
    {
        void Awake()
        {
            context = new DeckBuilderContext(this);
        }
    }
}
