/*
 * Sets up the world map's container in the same order as the skill upgrade screen: shared
 * bindings, map services and signals as singletons, mediators for the map's views, commands for
 * its signals, and a final StartSignal dispatch that starts the map once all of these exist.
 * addCoreComponents makes the command binder signal-aware, so the signal-to-command pairs below
 * can be bound.
 */
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Game.Model;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using Arithmagic.View;
using Arithmagic.WorldMap;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Wires the world map's signals, commands and mediators.
/// </summary>
public class WorldMapContext : MVCSContext {

    public WorldMapContext(MonoBehaviour view) : base(view)
    {
    }

    public WorldMapContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        var root = GameObject.Find("Root");
        CommonBindings.AddCommonComponents(root);
        CommonBindings.Register(injectionBinder, mediationBinder, commandBinder);

        injectionBinder.Bind<IReviewPromptLogic>().To<ReviewPromptLogic>().ToSingleton();
        injectionBinder.Bind<IPlayerPrefsService>().To<PlayerPrefsService>().ToSingleton();
        injectionBinder.Bind<INotificationData>().To<NotificationData>().ToSingleton();
        injectionBinder.Bind<IAchievementCompleter>().To<AchievementCompleter>().ToSingleton();

        // One shared LevelSelectSignal links the map and its level buttons: WorldMapMediator
        // dispatches it when the view selects a level and listens to it to record clicks, and a
        // binding without ToSingleton would give each injection its own unconnected instance.
        injectionBinder.Bind<LevelSelectSignal>().ToSingleton();
        injectionBinder.Bind<MTVResponseNotificationDataSignal>().ToSingleton();
        injectionBinder.Bind<MTVDeductCostSignal>().ToSingleton();
        injectionBinder.Bind<MTVRefundCostSignal>().ToSingleton();

        mediationBinder.Bind<WorldMapView>().To<WorldMapMediator>();
        mediationBinder.Bind<LevelButtonView>().To<LevelButtonMediator>();
        mediationBinder.Bind<NotificationBubbleView>().To<NotificationBubbleMediator>();
        mediationBinder.Bind<CoinCountView>().To<CoinCountMediator>();
        mediationBinder.Bind<EasyModeCompleteView>().To<EasyModeCompleteMediator>();

        // InSequence makes singletons ready before StartCommand reads the stores.
        commandBinder.Bind<StartSignal>()
            .To<InitializeSingletonsCommand>()
            .To<Arithmagic.WorldMap.StartCommand>()
            .InSequence();

        // WorldMapMediator dispatches LevelPlaySignal with the view's SelectedLevel, and the view
        // passes a play click on only when a level is selected, so EnterLevelCommand gets a
        // non-empty reference.
        commandBinder.Bind<LevelPlaySignal>().To<EnterLevelCommand>();
        // The spell book and skill upgrade signals come from WorldMapView clicks that it passes on
        // only while the feature is not Locked.
        commandBinder.Bind<EnterDeckBuilderScreenSignal>().To<EnterDeckBuilderScreenCommand>();
        commandBinder.Bind<EnterSkillUpgradeScreenSignal>().To<EnterSkillUpgradeScreenCommand>();
        commandBinder.Bind<VTMRequestNotificationDataSignal>().To<CalculateNotificationDataCommand>();
        // On the map, choosing a difficulty is the easy-mode-complete modal's move to Challenge.
        commandBinder.Bind<Arithmagic.Common.Signals.VTMDifficultySelectedSignal>().To<GoToNormalAfterEasyModeCommand>();

        // The settings panel's quit and difficulty change, the back key, and the way back to the
        // map.
        commandBinder.Bind<QuitSignal>().To<QuitCommand>();
        commandBinder.Bind<VTMChangedDifficultySignal>().To<SetDifficultyCommand>();
        commandBinder.Bind<NativeBackButtonSignal>().To<ShowSettingsCommand>();
        commandBinder.Bind<MainMenuSignal>().To<MainMenuCommand>();

        // Dispatched last, so the start sequence finds every binding above.
        injectionBinder.GetInstance<StartSignal>().Dispatch();
    }

    protected override void addCoreComponents()
    {
        base.addCoreComponents();
        injectionBinder.Unbind<ICommandBinder>();
        injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
    }
}
