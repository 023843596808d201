using strange.extensions.signal.impl;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// Asks the pause menu to open if shut and shut if open.
    /// </summary>
    public class MTVPauseMenuToggleSignal : Signal { }
}
