/*
 * Parameterless signal SplashContext dispatches once bindings are mapped, running
 * InitializeSingletonsCommand then StartCommand.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Splash {

    public class StartSignal : Signal {}
}
