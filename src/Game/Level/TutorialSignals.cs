using Arithmagic.Game.Common;
using strange.extensions.signal.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Shows a tutorial step.
    /// </summary>
    public class MTVShowTutorialSignal : Signal<TutorialData> { }

    /// <summary>
    /// Hides the tutorial step that is showing.
    /// </summary>
    public class MTVCancelTutorialSignal : Signal { }

    /// <summary>
    /// The level is set and its battle begins; the level scripts' first lines wait for it.
    /// </summary>
    public class MTVSetLevelSignal : Signal { }
}
