// The Level scene: the battle. The root holds the level's ContextView, the mana pool, the player's
// health, the pause button and menu and the drops; the battle zone prefab (Resources
// "Prefabs/BattleZones/<zone>") holds the battle view with its lanes and the wave counter. The
// entity, character, shield and spell prefabs carry the animator controllers whose callbacks the
// battle waits for.
using System;
using System.Linq;
using System.Reflection;
using Arithmagic;
using Arithmagic.Game.Level;
using Arithmagic.Game.Level.View;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using EquationShield = Arithmagic.Game.View.EquationShield;
using Arithmagic.PauseMenu;
using Arithmagic.View;
using BRATETEC;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The character prefabs' names, as the enemy data's view references give them.</summary>
        private static readonly string[] Characters =
        {
            "Slime", "Goblin", "GhostGoblin", "RedSlime", "DeepRedSlime", "SpellEater", "SwampGoblin", "SwampSlime",
            "TownGoblin", "TownSlime", "TownWizard", "Witch", "FrogShaman", "Knight", "CastleKnight",
        };

        private static void Level()
        {
            Global();
            new GameObject("BattleClock").AddComponent<BattleClock>();
            foreach (var zone in Enum.GetNames(typeof(BattleZoneName)))
                Resources.Register("Prefabs/BattleZones/" + zone, ZonePrefab(zone));

            var root = new GameObject("Root");
            root.SetActive(false);
            root.AddComponent<LevelRoot>();
            root.AddComponent<Canvas>();
            var pool = Add<ManaPoolView>(root, "ManaPoolView");
            pool.transform.localPosition = new Vector3(0, -300, 0);
            Get<Transform>(pool, "container").gameObject.AddComponent<RowLayout>();
            Set(pool, "spellPrefab", SpellPrefab());
            Add<HealthView>(root, "HealthView");
            var drops = Add<CurrencyView>(root, "CurrencyView");
            var drop = Engine.CreatePrefab("Drop");
            Set(drops, "dropPrefab", drop.AddComponent<ParticleItemDrop>());
            var pause = Add<PauseButtonView>(root, "PauseButtonView");
            pause.gameObject.AddComponent<Button>().onClick.AddListener(pause.Click);
            var menu = Add<PauseMenuView>(root, "PauseMenuView");
            Get<ButtonWrapper>(menu, "resumeButton").transform.SetParent(Get<GameObject>(menu, "menu").transform, false);
            Get<ButtonWrapper>(menu, "mainMenuButton").transform.SetParent(Get<GameObject>(menu, "menu").transform, false);
            Add<CheatView>(root, "CheatView");
            Results(Add<LevelCompleteView>(root, "LevelCompleteView"));
            // The level script's tutorial: its text box, hidden until a step shows, and the pointing hand.
            var tutorial = Add<TutorialView>(root, "TutorialView");
            Get<Text>(tutorial, "tutorialText").transform.SetParent(Get<GameObject>(tutorial, "panel").transform, false);
            Get<GameObject>(tutorial, "panel").SetActive(false);
            root.SetActive(true);
        }

        /// <summary>The results screen: its content holds the won/lost texts, the lines and the buttons.</summary>
        private static void Results(LevelCompleteView view)
        {
            var content = Get<GameObject>(view, "content").transform;
            Get<GameObject>(view, "youWonText").AddComponent<Text>().text = "You won!";
            Get<GameObject>(view, "youLostText").AddComponent<Text>().text = "You lost";
            Get<Text>(view, "skillPointHintText").transform.SetParent(Get<GameObject>(view, "skillPointHint").transform, false);
            foreach (var field in new[] { "youWonText", "youLostText", "skillPointHint", "achievementsContainer", "ownablesContainer", "tryAgainButton", "nextLevelButton", "homeButton" })
                Get<GameObject>(view, field).transform.SetParent(content, false);
            Get<GameObject>(view, "homeButtonNotificationBubble").transform.SetParent(Get<GameObject>(view, "homeButton").transform, false);
            Get<GameObject>(view, "homeButtonNotificationBubble").AddComponent<Text>().text = "!";
            Click(Get<GameObject>(view, "tryAgainButton").AddComponent<Button>(), view, "ClickTryAgain");
            Click(Get<GameObject>(view, "nextLevelButton").AddComponent<Button>(), view, "ClickNextLevel");
            Click(Get<GameObject>(view, "homeButton").AddComponent<Button>(), view, "ClickMainMenu");
            var achievement = Engine.CreatePrefab("AchievementLine");
            achievement.AddComponent<ResultsAchievementLineView>();
            Set(Get<PrefabInstantiator>(view, "achievementsContainer"), "prefab", achievement);
            var ownable = Engine.CreatePrefab("OwnableLine");
            ownable.AddComponent<ResultsOwnableGrantedLineView>();
            Set(Get<PrefabInstantiator>(view, "ownablesContainer"), "prefab", ownable);
        }

        /// <summary>A battle zone: the battle view with one player lane and three enemy lanes, and the wave counter.</summary>
        private static GameObject ZonePrefab(string name)
        {
            var zone = Engine.CreatePrefab(name);
            var battle = Add<BattleView>(zone, "BattleView");
            Set(battle, "entityPrefab", EntityPrefab());
            Set(battle, "playerPaths", new[] { Lane(battle, "playerPath", -300, 1) });
            Set(battle, "enemyPaths", new[] { Lane(battle, "enemyPath", 200, -1), Lane(battle, "enemyPath", 400, -1), Lane(battle, "enemyPath", 600, -1) });
            var waves = Add<WaveView>(zone, "WaveView");
            var counter = Engine.CreatePrefab("WaveCounter");
            counter.AddComponent<WaveCounter>();
            Set(Get<PrefabInstantiator>(waves, "waveCounterInstantiator"), "prefab", counter);
            Set(Get<PrefabInstantiator>(waves, "bossWaveCounterInstantiator"), "prefab", counter);
            return zone;
        }

        /// <summary>A lane from a spawn point off screen to a battle position at x.</summary>
        private static BattlePath Lane(BattleView battle, string name, float x, int xScale)
        {
            var lane = Add<BattlePath>(battle.gameObject, name);
            Set(lane, "xScaleMultiplier", xScale);
            Get<Transform>(lane, "spawnPosition").localPosition = new Vector3(x - 600 * xScale, 200, 0);
            Get<Transform>(lane, "battlePosition").localPosition = new Vector3(x, 200, 0);
            return lane;
        }

        /// <summary>
        /// An entity: its characters (the player's and the enemies'), and its shield view whose
        /// shields are equation shields.
        /// </summary>
        private static EntityView EntityPrefab()
        {
            var view = Engine.CreatePrefab("Entity").AddComponent<EntityView>();
            var characters = ScriptableObject.CreateInstance<EntityCharacters>();
            var enemy = CharacterPrefab<EntityCharacter>("Enemy");
            Set(characters, "elements", Characters.Select(n => new PrefabDictionaryElement { name = n, prefab = enemy })
                .Prepend(new PrefabDictionaryElement { name = "Player", prefab = CharacterPrefab<PlayerCharacter>("Player") }).ToArray());
            Set(view, "entityCharacters", characters);

            var shieldContainer = Get<SubShieldContainer>(Get<EnemyShieldView>(view, "shieldPrefab"), "subShieldContainerPrefab");
            var shield = Add<EquationShield>(shieldContainer.gameObject, "shield");
            Set(shieldContainer, "shieldDisplay", shield);
            Replace(shield, "animator", Animate(shield.gameObject, new AnimatorStandInController()
                .OnTrigger("Correct", AnimatorStandInStep.StateExit(0.5f, ScriptableObject.CreateInstance<EquationShieldCorrectBehaviour>()))
                .OnTrigger("Incorrect", AnimatorStandInStep.StateExit(0.5f, ScriptableObject.CreateInstance<EquationShieldIncorrectBehaviour>()))));
            return view;
        }

        /// <summary>
        /// A character whose action animations end in FinishedActionAnimationEvent and whose death
        /// state exits into EntityCharacterDeathBehaviour.
        /// </summary>
        private static GameObject CharacterPrefab<T>(string name) where T : EntityCharacter
        {
            var prefab = Engine.CreatePrefab(name);
            var character = prefab.AddComponent<T>();
            var controller = new AnimatorStandInController()
                .OnTrigger("Die", AnimatorStandInStep.StateExit(1f, ScriptableObject.CreateInstance<EntityCharacterDeathBehaviour>()));
            foreach (var action in Enum.GetNames(typeof(EntityActionType)))
                controller.OnTrigger(action, AnimatorStandInStep.Event(0.5f, "FinishedActionAnimationEvent"));
            Replace(character, "animator", Animate(prefab, controller));
            return prefab;
        }

        /// <summary>
        /// A spell card: its controls tell taps from drags, its animator's flip and consume states
        /// exit into SpellFlipBehaviour and SpellConsumeBehaviour.
        /// </summary>
        private static GameObject SpellPrefab()
        {
            var prefab = Engine.CreatePrefab("Spell");
            // The controls come first so that a drag leaves idle before the card marks itself dragged.
            var controls = prefab.AddComponent<SpellControls>();
            Replace(controls, "dragAndDrop", prefab.AddComponent<DragAndDropSpell>());
            var view = prefab.AddComponent<SpellView>();
            Replace(view, "controls", controls);
            var art = ScriptableObject.CreateInstance<GameSpells>();
            var card = Engine.CreatePrefab("Art");
            Set(art, "elements", (from SpellType type in Enum.GetValues(typeof(SpellType))
                from Operator op in Enum.GetValues(typeof(Operator))
                select new PrefabDictionaryElement { name = new SpellKey(type, op).ToString(), prefab = card }).ToArray());
            Set(view, "spells", art);
            var flip = ScriptableObject.CreateInstance<SpellFlipBehaviour>();
            var consume = ScriptableObject.CreateInstance<SpellConsumeBehaviour>();
            Get<Animator>(view, "animator").Controller = new AnimatorStandInController()
                .OnTrigger("Flip", AnimatorStandInStep.StateExit(0.3f, flip))
                .OnTrigger("SpellChanged", AnimatorStandInStep.StateExit(0.3f, flip))
                .OnTrigger("Consume", AnimatorStandInStep.StateExit(0.3f, consume))
                .OnTrigger("SpellEaten", AnimatorStandInStep.StateExit(0.3f, consume));
            return prefab;
        }

        /// <summary>Sets a field that the stand-in filled with a placeholder child, and drops the placeholder.</summary>
        private static void Replace(object owner, string field, Component value)
        {
            var placeholder = Get<Component>(owner, field);
            Set(owner, field, value);
            if (placeholder != null && placeholder.gameObject != value.gameObject) UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
        }

        private static Animator Animate(GameObject go, AnimatorStandInController controller)
        {
            var animator = go.AddComponent<Animator>();
            animator.Controller = controller;
            return animator;
        }

        /// <summary>Lays its children out in a row 150 apart, as the pool's layout group would.</summary>
        private class RowLayout : MonoBehaviour
        {
            private void Update()
            {
                for (int i = 0; i < transform.childCount; i++)
                    transform.GetChild(i).localPosition = new Vector3(150 * i, 0, 0);
            }
        }

        /// <summary>
        /// The battle's models read the wall clock (SystemTime.Now); while the battle runs it
        /// follows the engine clock, so `wait` lets the battle's timers run.
        /// </summary>
        private class BattleClock : MonoBehaviour
        {
            private static readonly FieldInfo Frozen = typeof(SystemTime).GetField("frozenTime", BindingFlags.NonPublic | BindingFlags.Static);
            private DateTime start;
            private float startTime;

            private void Awake()
            {
                start = DateTime.UtcNow;
                startTime = Time.time;
                Update();
            }

            private void Update() => Frozen.SetValue(null, start.AddSeconds(Time.time - startTime));

            private void OnDestroy() => Frozen.SetValue(null, null);

            private void OnApplicationQuit() => OnDestroy();
        }
    }
}
