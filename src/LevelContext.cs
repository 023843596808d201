/*
 * Builds the battle scene's StrangeIoC context. mapBindings first registers the shared bindings on
 * the "Root" object, then binds the battle's model services as singletons, views to their
 * mediators, and signals to the commands they run. It then starts the scene itself, in a fixed
 * order: it dispatches StartSignal, binds the chosen level and its encounters, and dispatches
 * InitializeGameSignal. addCoreComponents swaps in a signal-based command binder, which is what
 * lets commandBinder take signal types.
 */
using System.Collections.Generic;
using Arithmagic;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Game;
using Arithmagic.Game.Level;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using Arithmagic.Model;
using Arithmagic.PauseMenu;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using Arithmagic.Marketing;
using UnityEngine;

/// <summary>
/// Wires the battle's signals, commands, services and mediators.
/// </summary>
public class LevelContext : MVCSContext {

    public LevelContext(MonoBehaviour view) : base(view)
    {
    }

    /// <summary>
    /// The flags passed to the base context decide how startup runs; the one-argument constructor
    /// leaves that to the base's default.
    /// </summary>
    public LevelContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
    {
    }

    protected override void mapBindings()
    {
        // Put all common stuff in the same spot...
        var root = GameObject.Find("Root");
        CommonBindings.AddCommonComponents(root);
        CommonBindings.Register(injectionBinder, mediationBinder, commandBinder);

        // Each model service is a singleton, so every command and mediator in this context that is
        // injected with, say, IBattle shares one Battle instance.
        injectionBinder.Bind<IBattle>().To<Battle>().ToSingleton();
        injectionBinder.Bind<IGameRules>().To<GameRules>().ToSingleton();
        injectionBinder.Bind<ISelectionState>().To<SelectionState>().ToSingleton();
        injectionBinder.Bind<IEntityFactory>().To<EntityFactory>().ToSingleton();
        injectionBinder.Bind<IManaPoolFactory>().To<ManaPoolFactory>().ToSingleton();
        injectionBinder.Bind<IPerfectCounter>().To<PerfectCounter>().ToSingleton();
        injectionBinder.Bind<ITimeTracker>().To<TimeTracker>().ToSingleton();
        injectionBinder.Bind<IAchievementCompleter>().To<AchievementCompleter>().ToSingleton();

        // Signals that views and commands inject but that run no command here.
        injectionBinder.Bind<EntitySpawnedSignal>().ToSingleton();
        injectionBinder.Bind<NewWaveSignal>().ToSingleton();
        injectionBinder.Bind<EntityAddStatusSignal>().ToSingleton();
        injectionBinder.Bind<EntityRemoveStatusSignal>().ToSingleton();
        injectionBinder.Bind<MTVEntitySpawnDropsSignal>().ToSingleton();
        injectionBinder.Bind<VTVSpawnDropsAtPositionSignal>().ToSingleton();
        injectionBinder.Bind<EntityShieldUpdateSignal>().ToSingleton();
        injectionBinder.Bind<EntityTakeActionSignal>().ToSingleton();
        injectionBinder.Bind<EntityModifyShieldSignal>().ToSingleton();
        injectionBinder.Bind<ReorientPlayerSignal>().ToSingleton();
        injectionBinder.Bind<ManaPoolUpdateSignal>().ToSingleton();
        injectionBinder.Bind<ManaPoolReplaceSpellSignal>().ToSingleton();
        injectionBinder.Bind<ManaPoolReplaceOtherSpellSignal>().ToSingleton();
        injectionBinder.Bind<MTVResetSpellSignal>().ToSingleton();
        injectionBinder.Bind<ConsumeSpellSignal>().ToSingleton();
        injectionBinder.Bind<RawConsumeSpellSignal>().ToSingleton();
        injectionBinder.Bind<SpellToggleSelectedSignal>().ToSingleton();
        injectionBinder.Bind<MTVPauseMenuToggleSignal>().ToSingleton();

        // When a view of the left-hand type registers with the context, an instance of the
        // right-hand mediator is created for it and gets that view injected.
        mediationBinder.Bind<BattleView>().To<BattleMediator>();
        mediationBinder.Bind<CurrencyView>().To<CurrencyMediator>();
        mediationBinder.Bind<EnemyShieldView>().To<EnemyShieldMediator>();
        mediationBinder.Bind<EntityView>().To<EntityMediator>();
        mediationBinder.Bind<ManaPoolView>().To<ManaPoolMediator>();
        mediationBinder.Bind<PauseButtonView>().To<PauseButtonMediator>();
        mediationBinder.Bind<SpellView>().To<SpellMediator>();
        mediationBinder.Bind<WaveView>().To<WaveMediator>();
        mediationBinder.Bind<PauseMenuView>().To<PauseMenuMediator>();

        // Stores first; the level's own services are built from them before the game starts.
        commandBinder.Bind<StartSignal>()
            .To<InitializeSingletonsCommand>();
        // InSequence makes StartCommand wait until InitializeGameCommand has finished, including
        // any time that command holds itself open with Retain.
        commandBinder.Bind<InitializeGameSignal>()
            .To<InitializeGameCommand>()
            .To<StartCommand>()
            .InSequence();

        // The battle view is ready once its mediator listens for spawns.
        commandBinder.Bind<BattleViewReadySignal>()
            .To<StartTimeTrackerCommand>()
            .To<InitiateBattleCommand>();
        // Each of these signals runs one command on each dispatch; SpellDroppedOnEnemySignal and
        // SpellCastSignal both end in SpellCastCommand.
        commandBinder.Bind<EncounterResumeSignal>().To<EncounterSpawnWaveCommand>();
        commandBinder.Bind<SpawnPlayerSignal>().To<SpawnPlayerCommand>();
        commandBinder.Bind<SpawnEnemySignal>().To<SpawnEnemyCommand>();
        commandBinder.Bind<EntityReachedBattlePositionSignal>().To<AllowEnemyAttackCommand>();
        commandBinder.Bind<EntityActionCompleteSignal>().To<EntityCompleteActionCommand>();
        commandBinder.Bind<SpellFlipSignal>().To<FlipSpellCommand>();
        commandBinder.Bind<DragSpellCombineSignal>().To<DragCombineSpellCommand>();
        commandBinder.Bind<SpellDroppedOnEnemySignal>().To<SpellCastCommand>();
        commandBinder.Bind<SelectSpellSignal>().To<SelectSpellCommand>();
        commandBinder.Bind<SpellCastSignal>().To<SpellCastCommand>();
        commandBinder.Bind<SpellDestroySignal>().To<DestroySpellCommand>();
        // A kill is counted and its drop granted before LevelCheckStateCommand may end the game.
        commandBinder.Bind<EntityHealthUpdateSignal>()
            .To<CountPerfectsCommand>()
            .To<GrantEnemyDropsCommand>()
            .To<LevelCheckStateCommand>();
        // The achievements are completed before GameOverCommand reads them for the results; what
        // the battle granted and completed is then saved.
        commandBinder.Bind<GameOverSignal>()
            .To<CheckAchievementsCommand>()
            .To<GameOverCommand>()
            .To<PersistDataCommand>()
            .InSequence();
        // MTVShowFinalResultsSignal runs no command, so it is bound as a singleton and every
        // injection of it gets the same instance.
        injectionBinder.Bind<MTVShowFinalResultsSignal>().ToSingleton();
        mediationBinder.Bind<Arithmagic.Game.Level.View.LevelCompleteView>().To<Arithmagic.Game.Level.View.LevelCompleteMediator>();
        mediationBinder.Bind<VideoEndView>().To<VideoEndMediator>();
        commandBinder.Bind<SameLevelSignal>().To<SameLevelCommand>();
        commandBinder.Bind<NextLevelSignal>().To<NextLevelCommand>();
        commandBinder.Bind<ManaPoolToggleGenerationSignal>().To<ManaPoolToggleGenerationCommand>();
        // PauseMenuMediator also listens to this signal to show or hide the menu, so the menu and
        // PauseOrResumeGameCommand are both driven by the same dispatch.
        commandBinder.Bind<MTVPauseMenuToggleOpenSignal>().To<PauseOrResumeGameCommand>();
        // The pause menu's way back to the map; the back key opens and shuts the pause menu.
        commandBinder.Bind<MainMenuSignal>().To<MainMenuCommand>();
        commandBinder.Bind<NativeBackButtonSignal>().To<TogglePauseMenuCommand>();

        // The level's script: each signal that a script line names also runs FTUEScriptCommand,
        // and the tutorial view shows the steps.
        injectionBinder.Bind<IFTUELogic>().To<FTUELogic>().ToSingleton();
        injectionBinder.Bind<MTVShowTutorialSignal>().ToSingleton();
        injectionBinder.Bind<MTVCancelTutorialSignal>().ToSingleton();
        mediationBinder.Bind<Arithmagic.Game.Level.View.TutorialView>().To<Arithmagic.Game.Level.View.TutorialMediator>();
        commandBinder.Bind<MTVSetLevelSignal>().To<FTUEScriptCommand>();
        commandBinder.Bind<ConsumeSpellSignal>().To<FTUEScriptCommand>();
        commandBinder.Bind<ManaPoolUpdateSignal>().To<FTUEScriptCommand>();
        commandBinder.Bind<ManaPoolReplaceSpellSignal>().To<FTUEScriptCommand>();
        commandBinder.Bind<ManaPoolReplaceOtherSpellSignal>().To<FTUEScriptCommand>();

        // StartSignal's command runs first. BindLevel then reads IGameLevelInfo and
        // IEncounterDataStore from the injector. Only after that does InitializeGameSignal start
        // its sequence, so its commands can be injected with IGameLevel and IActiveEncounter.
        injectionBinder.GetInstance<StartSignal>().Dispatch();
        BindLevel();
        injectionBinder.GetInstance<InitializeGameSignal>().Dispatch();
    }

    /// <summary>
    /// The level in StaticSceneTransitionData.GameLevelReference and its encounters.
    /// </summary>
    private void BindLevel()
    {
        // The level comes from a static field rather than from injection and is read when this
        // context maps its bindings, so whatever set it before this scene loaded decides which
        // level is fought.
        var level = injectionBinder.GetInstance<IGameLevelInfo>().Get(StaticSceneTransitionData.GameLevelReference);
        var encounterData = injectionBinder.GetInstance<IEncounterDataStore>();
        var encounters = new List<Encounter>();
        // Encounters are looked up in the order the level lists them, and ActiveEncounter receives
        // them in that order; a reference listed twice is added twice.
        foreach (var encounter in level.Encounters)
        {
            encounters.Add(encounterData.Get(encounter));
        }
        // ToValue binds these exact objects, so every injection of IGameLevel or IActiveEncounter
        // in this context shares one instance and its state.
        injectionBinder.Bind<IGameLevel>().ToValue(new Arithmagic.Game.Level.Model.GameLevel(level, level.Order));
        injectionBinder.Bind<IActiveEncounter>().ToValue(new ActiveEncounter(encounters));
    }

    protected override void addCoreComponents()
    {
        // The base call binds the default command binder. That binding is then unbound and
        // replaced by SignalCommandBinder, which lets the commandBinder.Bind calls in mapBindings
        // take signal types. Doing the swap before the base call would have it undone.
        base.addCoreComponents();
        injectionBinder.Unbind<ICommandBinder>();
        injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
    }
}
