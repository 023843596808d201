using strange.extensions.context.impl;

namespace Arithmagic.WorldMap
{
    /// <summary>
    /// Creates the world map context when the scene awakes.
    /// </summary>
    public class WorldMapRoot : ContextView
    {
        void Awake()
        {
            context = new WorldMapContext(this);
        }
    }
}
