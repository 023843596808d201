/*
 * Sets up the deck builder scene's container when the context starts. mapBindings first adds the
 * shared components and bindings, then binds the deck logic and purchase services and the
 * model-to-view signals as singletons. It then maps each view type to its mediator and each
 * request signal to its command, and last of all dispatches StartSignal so the start sequence runs
 * once everything is bound. addCoreComponents runs before mapBindings and swaps in a command
 * binder that lets signals, rather than events, trigger commands.
 */
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.DeckBuilder;
using Arithmagic.DeckBuilder.Model;
using Arithmagic.DeckBuilder.View;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using Arithmagic.View;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Wires the deck builder's signals, commands and mediators: the spell book and the spell shop.
/// </summary>
public class DeckBuilderContext : MVCSContext {

    public DeckBuilderContext(MonoBehaviour view) : base(view)
    {
    }

    public DeckBuilderContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        // The shared components are added to the scene object named Root, which is found by name.
        var root = GameObject.Find("Root");
        CommonBindings.AddCommonComponents(root);
        CommonBindings.Register(injectionBinder, mediationBinder, commandBinder);

        // Singletons are built when first injected, after InitializeSingletonsCommand has bound
        // the stores they use.
        injectionBinder.Bind<IDeckBuilderLogic>().To<DeckBuilderLogic>().ToSingleton();
        injectionBinder.Bind<IPurchaseTracker>().To<SpellPurchaseTracker>().ToSingleton();
        injectionBinder.Bind<IPurchaseBaseValueGetter>().To<PurchaseBaseValueGetter>().ToSingleton();
        injectionBinder.Bind<IPurchaseViewDataGenerator>().To<PurchaseViewDataGenerator>().ToSingleton();

        // A signal bound ToSingleton is one shared instance, so a command's Dispatch reaches every
        // mediator that injected and listened to it; without the singleton binding, each injection
        // site would get its own separate signal.
        injectionBinder.Bind<MTVSaveableStateUpdateSignal>().ToSingleton();
        injectionBinder.Bind<MTVShowDeckSignal>().ToSingleton();
        injectionBinder.Bind<MTVAddedToDeckSignal>().ToSingleton();
        injectionBinder.Bind<MTVRemovedFromDeckSignal>().ToSingleton();
        injectionBinder.Bind<MTVShowSpellInfoSignal>().ToSingleton();
        injectionBinder.Bind<MTVDeductCostSignal>().ToSingleton();
        injectionBinder.Bind<MTVRefundCostSignal>().ToSingleton();
        injectionBinder.Bind<MTVUpdateUpgradeSignal>().ToSingleton();

        // Each view of a bound type gets its mediator created and injected when the view registers
        // with the context.
        mediationBinder.Bind<DeckBuilderView>().To<DeckBuilderMediator>();
        mediationBinder.Bind<DeckView>().To<DeckMediator>();
        mediationBinder.Bind<DeckBuilderFTUEView>().To<DeckBuilderFTUEMediator>();
        mediationBinder.Bind<PoolView>().To<PoolMediator>();
        mediationBinder.Bind<PoolSpellView>().To<PoolSpellMediator>();
        mediationBinder.Bind<SpellInfoView>().To<SpellInfoMediator>();
        mediationBinder.Bind<SpellPurchaseListView>().To<SpellPurchaseListMediator>();
        mediationBinder.Bind<SpellPurchaseView>().To<SpellPurchaseMediator>();
        mediationBinder.Bind<PurchaseView>().To<PurchaseMediator>();
        mediationBinder.Bind<CoinCountView>().To<CoinCountMediator>();

        // InSequence makes the stores ready before the deck is read.
        commandBinder.Bind<StartSignal>()
            .To<InitializeSingletonsCommand>()
            .To<ShowDeckCommand>()
            .To<StartCommand>()
            .InSequence();

        // Reset and leaving the shop both rebuild from the saved deck.
        commandBinder.Bind<VTMResetDeckRequest>().To<ShowDeckCommand>();
        commandBinder.Bind<VTMRefreshDeckRequest>().To<ShowDeckCommand>();
        commandBinder.Bind<VTMSaveDeckRequest>().To<SaveDeckCommand>();
        commandBinder.Bind<VTMAddToDeckRequest>().To<AddToDeckCommand>();
        commandBinder.Bind<VTMRemoveFromDeckRequest>().To<RemoveFromDeckCommand>();
        // A request signal's arguments are injected into the command it triggers:
        // VTMViewSpellInfoRequest's OwnableReference and GameObject become ViewSpellInfoCommand's
        // reference and toHighlight.
        commandBinder.Bind<VTMViewSpellInfoRequest>().To<ViewSpellInfoCommand>();
        commandBinder.Bind<VTMPurchaseRequest>().To<PurchaseCommand>();

        // The settings panel's quit and difficulty change, the back key, and the way back to the
        // map.
        commandBinder.Bind<QuitSignal>().To<QuitCommand>();
        commandBinder.Bind<VTMChangedDifficultySignal>().To<SetDifficultyCommand>();
        commandBinder.Bind<NativeBackButtonSignal>().To<ShowSettingsCommand>();
        commandBinder.Bind<MainMenuSignal>().To<MainMenuCommand>();

        // The dispatch comes after every binding, since the start sequence's commands and the
        // views they reach need their signals and mediators already bound. The sequence runs
        // InitializeSingletonsCommand, ShowDeckCommand and StartCommand one after the other.
        injectionBinder.GetInstance<StartSignal>().Dispatch();
    }

    protected override void addCoreComponents()
    {
        base.addCoreComponents();
        // base.addCoreComponents has already bound ICommandBinder, so it is unbound before
        // rebinding. SignalCommandBinder is what lets commandBinder.Bind take signal types, as
        // every commandBinder call in mapBindings does.
        injectionBinder.Unbind<ICommandBinder>();
        injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
    }
}
