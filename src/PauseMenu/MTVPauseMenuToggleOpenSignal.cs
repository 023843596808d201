using strange.extensions.signal.impl;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// Opens (true) or shuts (false) the pause menu; the game timer stops while it is open.
    /// </summary>
    public class MTVPauseMenuToggleOpenSignal : Signal<bool> { }
}
