// The host's WorldMap scene: the map root with WorldMapView and one level node with a cloud per
// level, the camera with its panning and bounds, the coin counter, the feature buttons with their
// notification bubbles, the FTUE highlight and the console.
using System;
using System.Linq;
using Arithmagic;
using Arithmagic.Data;
using Arithmagic.Game.Level.View;
using Arithmagic.View;
using Arithmagic.WorldMap;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Levels 1-10 are in the first zone, 11-20 in the second, and so on.</summary>
        private const int LevelsPerZone = 10;

        private static void WorldMap()
        {
            Global();
            var pan = new GameObject("Main Camera", typeof(Camera), typeof(Pan)).GetComponent<Pan>();
            // The level nodes stand at the origin: zoomed in, the camera may go 6 across and 3 up or
            // down from them; zoomed out, 1 and 0.5.
            Set(pan, "bounds", new[]
            {
                new PanBounds
                {
                    // The cast to float keeps the division from truncating: a 1920 by 1080 screen
                    // gives 1.78, not 1.
                    aspectRatio = (float)Screen.width / Screen.height,
                    boundsX = new Vector2(-6, 6), boundsY = new Vector2(-3, 3),
                    maxBoundsX = new Vector2(-1, 1), maxBoundsY = new Vector2(-0.5f, 0.5f),
                    zoomBounds = new Vector2(5, 10),
                },
            });
            var root = new GameObject("Root");
            // Kept inactive so the components added under it wait until SetActive(true) below for
            // their Awake, by which time every field is set.
            root.SetActive(false);
            root.AddComponent<WorldMapRoot>();

            var map = Add<WorldMapView>(root, "WorldMapView");
            Set(Get<PrefabInstantiator>(map, "settingsContainer"), "prefab", SettingsPrefab());
            // If the view's levelNodes field gives no GameObject, a new child of that name becomes
            // the parent; the field is then set to the nodes made under it.
            Set(map, "levelNodes", LevelNodes(Get<GameObject>(map, "levelNodes") ?? Child(map.gameObject, "levelNodes")));
            Set(map, "featureButtons", new[]
            {
                FeatureButton(Get<ButtonWrapper>(map, "spellBookButton"), Feature.SpellBook, NotificationType.NewSpellAvailable),
                FeatureButton(Get<ButtonWrapper>(map, "skillUpgradesButton"), Feature.SkillUpgrades, NotificationType.SkillPointCountIncrease),
            });
            var message = Get<GameObject>(map, "playerMessage");
            // The four message parts go under playerMessage so they show and hide with it; the
            // next two lines put each button's text under its own button.
            foreach (var field in new[] { "playerMessageTitle", "playerMessageBody", "playerMessageOkButton", "playerMessageCancelButton" })
                Get<Component>(map, field).transform.SetParent(message.transform, false);
            Get<Component>(map, "playerMessageOkText").transform.SetParent(Get<Component>(map, "playerMessageOkButton").transform, false);
            Get<Component>(map, "playerMessageCancelText").transform.SetParent(Get<Component>(map, "playerMessageCancelButton").transform, false);
            var review = Get<GameObject>(map, "reviewPrompt");
            Get<Component>(map, "reviewButton").transform.SetParent(review.transform, false);
            Get<Component>(map, "reviewCloseButton").transform.SetParent(review.transform, false);
            Set(Get<PrefabInstantiator>(Get<EasyModeCompleteView>(map, "easyModeComplete"), "creditsPrefabber"), "prefab", CreditsPrefab());
            Set(Get<PrefabInstantiator>(Get<GameCompleteView>(map, "gameComplete"), "creditsPrefabber"), "prefab", CreditsPrefab());
            // Each of the two completion modals gets a closeButtons array holding a single button
            // named closeButton.
            foreach (var modal in new Component[] { Get<EasyModeCompleteView>(map, "easyModeComplete"), Get<GameCompleteView>(map, "gameComplete") })
                Set(modal, "closeButtons", new[] { Add<ButtonWrapper>(modal.gameObject, "closeButton") });

            var coins = Add<CoinCountView>(root, "CoinCountView");
            var count = Get<TweeningText>(coins, "count");
            // The count's TweeningText gets its text field from a UI Text added on the same
            // object.
            Set(count, "text", count.gameObject.AddComponent<UnityEngine.UI.Text>());

            var ftue = Add<WorldMapFTUEView>(root, "WorldMapFTUEView");
            var pointer = Engine.CreatePrefab("Pointer");
            pointer.AddComponent<Pointer>();
            // The FTUE view gets the Pointer component rather than its object, and then the
            // transforms of the same two buttons the map view holds.
            Set(ftue, "pointerPrefab", pointer.GetComponent<Pointer>());
            Set(ftue, "skillButton", Get<ButtonWrapper>(map, "skillUpgradesButton").transform);
            Set(ftue, "spellBookButton", Get<ButtonWrapper>(map, "spellBookButton").transform);

            Add<CheatView>(root, "CheatView");
            root.SetActive(true);
        }

        /// <summary>One node a level, as many as the longest difficulty has; the view hides the rest.</summary>
        private static LevelNodeContainer[] LevelNodes(GameObject parent)
        {
            // The node count comes from the loaded reference data, not from the player's progress.
            var reference = new CodeReferenceDataStore();
            reference.Load();
            // Levels are grouped by difficulty and the largest group sets the count: difficulties
            // of 30 and 40 levels give 40 nodes.
            var count = (int)reference.GameLevels.GroupBy(level => level.Difficulty).Max(group => group.Count());
            // Enum.GetValues returns the zones ordered by their underlying values.
            var zones = (BattleZoneName[])Enum.GetValues(typeof(BattleZoneName));
            // ToArray runs the lazy Select once here; without it, each enumeration of the result
            // would create a fresh set of nodes.
            return Enumerable.Range(0, count).Select(i =>
            {
                var node = Add<LevelNodeContainer>(parent, "Level" + (i + 1));
                // Integer division maps nodes 0-9 to the first zone and 10-19 to the second;
                // Math.Min keeps later nodes in the last zone, so with three zones index 45 gives
                // 4, clamped to 2.
                Set(node, "battleZone", zones[Math.Min(i / LevelsPerZone, zones.Length - 1)]);
                var button = Add<LevelButtonView>(node.gameObject, "LevelButton");
                // The randomizer sits on the cloud's puff object, which gets the SpriteRenderer
                // next.
                var cloud = Add<AlphaTweenRandomizer>(Add<Cloud>(node.gameObject, "Cloud").gameObject, "puff");
                cloud.gameObject.AddComponent<SpriteRenderer>();
                foreach (var (field, value) in new[] { ("minAlpha", 0.4f), ("maxAlpha", 1f), ("tweenDuration", 0.5f), ("minRandomSeconds", 10f), ("maxRandomSeconds", 20f) })
                    Set(cloud, field, value);
                // Created inside the loop, so every node's button has an achievement prefab and
                // icon prefabs of its own.
                var achievement = Engine.CreatePrefab("Achievement");
                // The icons go into achievementPrefabs in this order: PerfectGame, then
                // TimeTakenSeconds.
                var icons = new[] { "PerfectGame", "TimeTakenSeconds" }.Select(name =>
                {
                    var icon = Engine.CreatePrefab(name);
                    return icon.AddComponent<AchievementIconView>();
                }).ToArray();
                Set(achievement.AddComponent<AchievementView>(), "achievementPrefabs", icons);
                Set(Get<PrefabInstantiator>(button, "achievementInstantiator"), "prefab", achievement);
                return node;
            }).ToArray();
        }

        /// <summary>
        /// Adds a FeatureButton for the feature on the button's own object, and a notification
        /// bubble named notification set to the given notification type.
        /// </summary>
        private static FeatureButton FeatureButton(ButtonWrapper button, Feature feature, NotificationType notification)
        {
            var featureButton = button.gameObject.AddComponent<FeatureButton>();
            Set(featureButton, "feature", feature);
            Set(Add<NotificationBubbleView>(button.gameObject, "notification"), "type", notification);
            return featureButton;
        }

        /// <summary>
        /// SetParent with false keeps the new object's local values, so it sits at the parent's
        /// origin.
        /// </summary>
        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}
