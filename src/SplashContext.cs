/*
 * Splash scene context: mapBindings wires common services plus the splash signals, mediator and
 * commands, then dispatches StartSignal as its last step so every binding exists before the
 * startup commands run. addCoreComponents swaps in a signal-based command binder so signals, not
 * events, trigger commands.
 */
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.PauseMenu;
using Arithmagic.Splash;
using Arithmagic.Splash.View;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;

public class SplashContext : MVCSContext {

    public SplashContext(MonoBehaviour view) : base(view)
    {
    }

    public SplashContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        // Put all common stuff in the same spot...
        var root = GameObject.Find("Root");
        CommonBindings.AddCommonComponents(root);

        // Required to fire off the splash stuff
        CommonBindings.Register(injectionBinder, mediationBinder, commandBinder);

        // Singleton bindings share one instance across injections, so a dispatch from a command
        // reaches the mediator listening on the same signal.
        injectionBinder.Bind<MainMenuSignal>().ToSingleton();

        injectionBinder.Bind<MTVShowDifficultySelectSignal>().ToSingleton();

        mediationBinder.Bind<SplashView>().To<SplashMediator>();

        // InSequence runs InitializeSingletonsCommand before StartCommand rather than both at
        // once.
        commandBinder.Bind<StartSignal>()
            .To<InitializeSingletonsCommand>()
            .To<StartCommand>()
            .InSequence();

        commandBinder.Bind<StartGameSignal>()
            .To<StartGameCommand>();

        commandBinder.Bind<QuitSignal>()
            .To<QuitCommand>();

        commandBinder.Bind<VTMDifficultySelectedSignal>()
            .To<SelectInitialDifficultyCommand>();
        commandBinder.Bind<VTMChangedDifficultySignal>()
            .To<SetDifficultyCommand>();

        // The platform back button opens settings on this screen.
        commandBinder.Bind<NativeBackButtonSignal>()
            .To<ShowSettingsCommand>();

        // Fire off the splash screen
        StartSignal splashScreenSignal = injectionBinder.GetInstance<StartSignal>();
        splashScreenSignal.Dispatch();
    }

    protected override void addCoreComponents()
    {
        base.addCoreComponents();
        // Replacing the default command binder with SignalCommandBinder lets commandBinder.Bind
        // take signal types in mapBindings.
        injectionBinder.Unbind<ICommandBinder>();
        injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
    }
}
