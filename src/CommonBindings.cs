/*
 * Registers the injection, view-mediator and signal-command bindings that several StrangeIoC
 * contexts share. It also adds the native input listener view to a context's root object.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Data;
using Arithmagic.Game.Level;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using Arithmagic.Marketing;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using Arithmagic.View;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace Arithmagic
{
    public static class CommonBindings
    {
        /// <summary>
        /// The view added here is paired with NativeInputListenerMediator by the mediation binding
        /// in Register.
        /// </summary>
        public static void AddCommonComponents(GameObject root) {
            root.AddComponent<NativeInputListenerView>();
        }
        
        public static void Register(ICrossContextInjectionBinder injectionBinder, IMediationBinder mediationBinder, ICommandBinder commandBinder)
        {
            // Singleton bindings give every injection of these types one shared instance, so a
            // ShowSettingsSignal dispatched from any place reaches all listeners added to it.
            injectionBinder.Bind<IFeatureUnlocker>().To<FeatureUnlocker>().ToSingleton();
            
            injectionBinder.Bind<IViewDataGenerator>().To<ViewDataGenerator>().ToSingleton();
            injectionBinder.Bind<ShowSettingsSignal>().ToSingleton();

            mediationBinder.Bind<AudioOptionView>().To<AudioOptionMediator>();
            mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
            mediationBinder.Bind<CheatView>().To<CheatMediator>();
            mediationBinder.Bind<NativeInputListenerView>().To<NativeInputListenerMediator>();

            // Each dispatch of these signals runs the bound command; for example,
            // PersistDataSignal saves all game data through PersistDataCommand.
            commandBinder.Bind<PersistDataSignal>().To<PersistDataCommand>();
            commandBinder.Bind<VTMVolumeChangeSignal>().To<SetVolumeCommand>();
        }
    }
}
