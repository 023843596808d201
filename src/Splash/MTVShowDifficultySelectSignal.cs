/*
 * Parameterless signal StartGameCommand dispatches and SplashMediator answers by showing the
 * difficulty modal.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Splash {

    public class MTVShowDifficultySelectSignal : Signal {}
}
