/*
 * Builds the skill upgrade screen's container in mapBindings. Shared bindings from CommonBindings
 * come first, then purchase services and signals as singletons, mediators for the screen's views,
 * and commands for its signals. The last step dispatches StartSignal, so its command sequence runs
 * only after every binding exists. addCoreComponents swaps in SignalCommandBinder, which lets
 * commandBinder take signal types as triggers.
 */
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using Arithmagic.SkillUpgrade;
using Arithmagic.SkillUpgrade.View;
using Arithmagic.View;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Wires the skill upgrade screen's signals, commands and mediators.
/// </summary>
public class SkillUpgradeContext : MVCSContext {

    public SkillUpgradeContext(MonoBehaviour view) : base(view)
    {
    }

    public SkillUpgradeContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        // Common components go on the scene object named Root, and the shared bindings are
        // registered before this screen's own.
        var root = GameObject.Find("Root");
        CommonBindings.AddCommonComponents(root);
        CommonBindings.Register(injectionBinder, mediationBinder, commandBinder);

        // Singletons are built when first injected, after InitializeSingletonsCommand has bound
        // the stores they use.
        injectionBinder.Bind<IPurchaseTracker>().To<SkillUpgradePurchaseTracker>().ToSingleton();
        injectionBinder.Bind<IPurchaseBaseValueGetter>().To<PurchaseBaseValueGetter>().ToSingleton();
        injectionBinder.Bind<IPurchaseViewDataGenerator>().To<PurchaseViewDataGenerator>().ToSingleton();

        // ToSingleton gives every injection the same signal instance, so a listener added by one
        // class hears a dispatch made by another.
        injectionBinder.Bind<MTVDeductCostSignal>().ToSingleton();
        injectionBinder.Bind<MTVRefundCostSignal>().ToSingleton();
        injectionBinder.Bind<MTVUpdateUpgradeSignal>().ToSingleton();

        mediationBinder.Bind<SkillUpgradeListView>().To<SkillUpgradeListMediator>();
        mediationBinder.Bind<SkillPointView>().To<SkillPointMediator>();
        mediationBinder.Bind<PurchaseView>().To<PurchaseMediator>();
        mediationBinder.Bind<SkillUpgradeFTUEView>().To<SkillUpgradeFTUEMediator>();

        // InSequence makes the stores ready before the upgrades are read.
        commandBinder.Bind<StartSignal>()
            .To<InitializeSingletonsCommand>()
            .To<StartCommand>()
            .InSequence();

        // PurchaseMediator dispatches this request with its row's Upgrade when the buy button is
        // clicked.
        commandBinder.Bind<VTMPurchaseRequest>().To<PurchaseCommand>();

        // The settings panel's quit and difficulty change, the back key, and the way back to the
        // map.
        commandBinder.Bind<QuitSignal>().To<QuitCommand>();
        commandBinder.Bind<VTMChangedDifficultySignal>().To<SetDifficultyCommand>();
        commandBinder.Bind<NativeBackButtonSignal>().To<ShowSettingsCommand>();
        commandBinder.Bind<MainMenuSignal>().To<MainMenuCommand>();

        injectionBinder.GetInstance<StartSignal>().Dispatch();
    }

    protected override void addCoreComponents()
    {
        base.addCoreComponents();
        // The base call binds the default command binder first; unbinding and rebinding afterwards
        // makes ICommandBinder resolve to the signal-aware binder instead.
        injectionBinder.Unbind<ICommandBinder>();
        injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
    }
}
