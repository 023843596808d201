// The host's scenes: for each SceneName it builds, in code, the objects that a scene file would
// hold (the root with the scene's ContextView, the views that the scene's code finds or mediates)
// and the prefabs with the inspector values that a job reads. Art is left as blank placeholders.
using System;
using System.IO;
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Splash;
using Arithmagic.Splash.View;
using Arithmagic.View;
using Arithmagic.WorldMap;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// This runs for the scene name given to SceneManager.LoadScene and builds that scene's
        /// objects. For an unknown name it only writes a line with the requested level and zone
        /// from StaticSceneTransitionData and builds nothing.
        /// </summary>
        public static void Load(string name, TextWriter output)
        {
            switch (name)
            {
                case nameof(SceneName.Splash):
                    Splash();
                    break;
                case nameof(SceneName.WorldMap):
                    WorldMap();
                    break;
                case nameof(SceneName.DeckBuilder): DeckBuilder(); break;
                case nameof(SceneName.SkillUpgrade): SkillUpgrade(); break;
                case nameof(SceneName.Level):
                    Level();
                    break;
                default:
                    output.WriteLine("[scene] " + name + " requested (level " + StaticSceneTransitionData.GameLevelReference
                        + ", zone " + StaticSceneTransitionData.BattleZone + "); this scene is not joined yet");
                    break;
            }
        }

        private static void Splash()
        {
            Global();
            // As in the other scenes, the root stays inactive until the last step, so its
            // components wake only after every field has been set.
            var root = new GameObject("Root");
            root.SetActive(false);
            root.AddComponent<SplashRoot>();
            var splash = Add<SplashView>(root, "SplashView");
            Set(Get<PrefabInstantiator>(splash, "settingsContainer"), "prefab", SettingsPrefab());
            var modal = Get<GameObject>(splash, "difficultySelectionModal");
            // The difficulty buttons move under the modal, so they show and hide with it.
            Get<ButtonWrapper>(splash, "easyDifficultyButton").transform.SetParent(modal.transform, false);
            Get<ButtonWrapper>(splash, "normalDifficultyButton").transform.SetParent(modal.transform, false);
            Add<CheatView>(root, "CheatView");
            root.SetActive(true);
        }

        /// <summary>The scene-wide data: GlobalData with its audio mixer.</summary>
        internal static void Global()
        {
            // Each scene load adds a new GlobalData object.
            new GameObject("GlobalData").AddComponent<GlobalData>();
        }

        /// <summary>The settings panel: its menu holds the volume sliders, difficulty arrows and buttons.</summary>
        internal static GameObject SettingsPrefab()
        {
            var prefab = Engine.CreatePrefab("Settings");
            var view = prefab.AddComponent<SettingsView>();
            var menu = Get<GameObject>(view, "settingsMenu");
            // These four controls and the close button live under settingsMenu, so hiding the menu
            // hides them all.
            foreach (var field in new[] { "difficultySelection", "helpButton", "creditsButton", "quitButton" })
                Get<Component>(view, field).transform.SetParent(menu.transform, false);
            Set(view, "closeMenuButtons", new[] { Add<ButtonWrapper>(menu, "closeButton") });
            var keys = new[] { SettingKey.MasterVolume, SettingKey.SoundEffectsVolume, SettingKey.MusicVolume };
            // One AudioOptionView is made for each of the three keys. Each is named after its key,
            // sits in the menu and holds that key as its volume parameter.
            Set(view, "audioOptions", Array.ConvertAll(keys, key =>
            {
                var option = Add<AudioOptionView>(menu, key.ToString());
                Set(option, "volumeParameter", key);
                return option;
            }));
            Set(Get<PrefabInstantiator>(view, "creditsPrefabber"), "prefab", CreditsPrefab());
            return prefab;
        }

        /// <summary>The credits panel with one link a line.</summary>
        internal static GameObject CreditsPrefab()
        {
            var prefab = Engine.CreatePrefab("Credits");
            var view = prefab.AddComponent<CreditsView>();
            Set(view, "attributions", new[]
            {
                new NamedLink { name = "Music", url = "https://example.org/music" },
                new NamedLink { name = "Fonts", url = "https://example.org/fonts" },
            });
            Set(view, "closeButtons", new[] { Add<ButtonWrapper>(prefab, "closeButton") });
            // Each attribution line is instantiated from this Link prefab by the attribution
            // instantiator.
            var link = Engine.CreatePrefab("Link");
            link.AddComponent<LinkText>();
            Set(Get<PrefabInstantiator>(view, "attributionPrefabInstantiator"), "prefab", link);
            return prefab;
        }

        /// <summary>
        /// The new child keeps its local transform values (worldPositionStays is false), and the
        /// added component is returned.
        /// </summary>
        private static T Add<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        private static T Get<T>(object owner, string field) where T : class
        {
            var value = Engine.Get(owner, field);
            // Asking for a GameObject from a field that holds a component gives that component's
            // object. For example, Get<GameObject>(view, "saveButton") returns the save Button's
            // object.
            if (typeof(T) == typeof(GameObject) && value is Component c) return c.gameObject as T;
            // When the value is not a T, the as cast yields null.
            return value as T;
        }

        private static void Set(object owner, string field, object value) => Engine.Set(owner, field, value);
    }
}
