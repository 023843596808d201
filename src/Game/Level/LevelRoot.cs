using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Creates the level context when the battle scene awakes.
    /// </summary>
    public class LevelRoot : ContextView
    {
        void Awake()
        {
            context = new LevelContext(this);
        }
    }
}
