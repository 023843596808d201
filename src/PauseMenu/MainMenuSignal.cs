using strange.extensions.signal.impl;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// Asks to leave the current screen for the world map.
    /// </summary>
    public class MainMenuSignal : Signal { }
}
