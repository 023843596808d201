/*
 * Parameterless signal bound to StartGameCommand; dispatched by the start button and by
 * SelectInitialDifficultyCommand.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Splash {

    public class StartGameSignal : Signal {}
}
