using Arithmagic.Common.Signals;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    /// <summary>
    /// The world map screen: the level buttons, the feature buttons (spell book, skill upgrades),
    /// play, the settings panel and the map's messages. Buttons only dispatch signals; the
    /// mediator decides what follows.
    /// </summary>
    public class WorldMapView : EventView
    {
        [Header("Levels")]
        [SerializeField] private LevelNodeContainer[] levelNodes;

        [Header("Buttons")]
        [SerializeField] private FeatureButton[] featureButtons;
        [SerializeField] private ButtonWrapper spellBookButton, skillUpgradesButton, playButton, settingsButton;
        [SerializeField] private PrefabInstantiator settingsContainer;

        [Header("Player message")]
        [SerializeField] private GameObject playerMessage;
        [SerializeField] private Text playerMessageTitle, playerMessageBody, playerMessageOkText, playerMessageCancelText;
        [SerializeField] private ButtonWrapper playerMessageOkButton, playerMessageCancelButton;

        [Header("Modals")]
        [SerializeField] private EasyModeCompleteView easyModeComplete;
        [SerializeField] private GameCompleteView gameComplete;
        [SerializeField] private GameObject reviewPrompt;
        [SerializeField] private ButtonWrapper reviewButton, reviewCloseButton;

        [Header("Animations")]
        [SerializeField] private float unlockStartDelay = 1f;
        [SerializeField] private float unlockInterval = 0.4f;

        private readonly Dictionary<string, LevelButtonView> levelButtons = new Dictionary<string, LevelButtonView>();
        private readonly Dictionary<string, BattleZoneName> battleZones = new Dictionary<string, BattleZoneName>();
        private Dictionary<Feature, FeatureLockStatus> featureStatuses = new Dictionary<Feature, FeatureLockStatus>();

        // The signals exist from the start, and Init does not replace them, so the mediator can
        // listen whether it registers before or after Init.
        public ClickedSignal spellBookClicked { get; } = new ClickedSignal();
        public ClickedSignal skillUpgradesClicked { get; } = new ClickedSignal();
        public ClickedSignal playClicked { get; } = new ClickedSignal();
        public ClickedSignal settingsClicked { get; } = new ClickedSignal();

        /// <summary>
        /// Carries the reference passed to SetSelectedLevel; the mediator forwards it to
        /// LevelSelectSignal.
        /// </summary>
        public Signal<string> levelSelected { get; } = new Signal<string>();

        /// <summary>
        /// The level that play starts; null until a level is selected.
        /// </summary>
        public string SelectedLevel { get; private set; }

        /// <summary>
        /// Level reference to the battle zone of its level node, filled by Init and ResetLevels.
        /// It is the same dictionary throughout, refilled in place.
        /// </summary>
        public Dictionary<string, BattleZoneName> BattleZones { get { return battleZones; } }

        public void Init(
            Dictionary<Feature, FeatureLockStatus> featureStatuses,
            Dictionary<SettingKey, float> soundOptions,
            List<LevelViewData> levels,
            DifficultyViewData difficulty)
        {
            // Set up the settings first, as this contains the volume
            settingsContainer.InstantiateOneOfMany<SettingsView>().Initialize(soundOptions, difficulty);

            this.featureStatuses = featureStatuses ?? new Dictionary<Feature, FeatureLockStatus>();
            foreach (var featureButton in featureButtons)
            {
                featureButton.SetStatus(this.featureStatuses);
            }

            spellBookButton.SetAction(ClickSpellBook);
            skillUpgradesButton.SetAction(ClickSkillUpgrades);
            playButton.SetAction(ClickPlay);
            settingsButton.SetAction(ClickSettings);

            // Messages and modals start hidden; StartCommand shows at most one of them.
            playerMessage.SetActive(false);
            reviewPrompt.SetActive(false);
            if (easyModeComplete) easyModeComplete.gameObject.SetActive(false);
            if (gameComplete) gameComplete.gameObject.SetActive(false);

            LayOutLevels(levels);
        }

        /// <summary>
        /// Re-initializes the level buttons with new data and selects the level it marks selected,
        /// if any.
        /// </summary>
        public void ResetLevels(IEnumerable<LevelViewData> levels)
        {
            var levelList = new List<LevelViewData>(levels);
            LayOutLevels(levelList);
            var selected = levelList.Find(lvl => lvl.Selected);
            if (selected != null)
            {
                SetSelectedLevel(selected.Reference);
            }
        }

        /// <summary>
        /// Marks the level selected on its button and dispatches levelSelected. A null reference
        /// deselects every level.
        /// </summary>
        public void SetSelectedLevel(string reference)
        {
            SelectedLevel = reference;
            // The buttons are toggled here too, so the selection shows even when their mediators
            // register after this call.
            foreach (var pair in levelButtons)
            {
                pair.Value.ToggleSelected(pair.Key == reference);
            }
            levelSelected.Dispatch(reference);
        }

        public void SetSelectedLevel(string reference, float delay)
        {
            this.Schedule(delay, () => SetSelectedLevel(reference));
        }

        /// <summary>
        /// Records a selection made elsewhere (a level button clicked) without dispatching.
        /// </summary>
        public void UpdateSelectedLevel(string reference)
        {
            SelectedLevel = reference;
        }

        /// <summary>
        /// Ok runs onOk and then hides the message; cancel only hides it. An empty cancelText
        /// hides the cancel button.
        /// </summary>
        public void ShowPlayerMessage(string title, string body, string okText, string cancelText, UnityAction onOk)
        {
            playerMessageTitle.text = title;
            playerMessageBody.text = body;
            playerMessageOkText.text = okText;
            playerMessageCancelText.text = cancelText;
            playerMessageCancelButton.gameObject.SetActive(!string.IsNullOrEmpty(cancelText));
            playerMessageOkButton.SetAction(() =>
            {
                if (onOk != null) onOk();
                HidePlayerMessage();
            });
            playerMessageCancelButton.SetAction(HidePlayerMessage);
            playerMessage.SetActive(true);
        }

        /// <summary>
        /// Starts each level's unlock pop one after another, then runs onComplete one interval
        /// after the last.
        /// </summary>
        public void AnimateLevelUnlocks(List<LevelViewData> levels, UnityAction onComplete)
        {
            for (int i = 0; i < levels.Count; i++)
            {
                LevelButtonView button;
                if (levelButtons.TryGetValue(levels[i].Reference, out button))
                {
                    button.AnimateUnlockAfterDelay(unlockStartDelay + i * unlockInterval);
                }
                else
                {
                    Log.Warning("No level button for " + levels[i].Reference, this);
                }
            }
            if (onComplete != null)
            {
                this.Schedule(unlockStartDelay + levels.Count * unlockInterval, onComplete);
            }
        }

        public void ShowEasyModeComplete()
        {
            // The modal destroys itself when closed.
            if (easyModeComplete) easyModeComplete.gameObject.SetActive(true);
        }

        public void ShowGameComplete()
        {
            if (gameComplete) gameComplete.gameObject.SetActive(true);
        }

        /// <summary>
        /// The caller logs the prompt being shown; this logs the review button's click.
        /// </summary>
        public void ShowReviewPrompt(IAnalyticsService analytics)
        {
            reviewButton.SetAction(() =>
            {
                analytics.ReviewButtonClicked();
                Helper.OpenStorePage();
                HideReviewPrompt();
            });
            reviewCloseButton.SetAction(HideReviewPrompt);
            reviewPrompt.SetActive(true);
        }

        /// <summary>
        /// Pairs the i-th level with the i-th level node; nodes left over are hidden.
        /// </summary>
        private void LayOutLevels(List<LevelViewData> levels)
        {
            levelButtons.Clear();
            battleZones.Clear();
            int i = 0;
            foreach (var level in levels)
            {
                if (i >= levelNodes.Length)
                {
                    Log.Warning("More levels than level nodes; " + level.Reference + " and later are not shown", this);
                    break;
                }
                var node = levelNodes[i++];
                node.gameObject.SetActive(true);
                battleZones[level.Reference] = node.BattleZone;
                var button = node.GetComponentInChildren<LevelButtonView>(true);
                if (button == null)
                {
                    Log.Error("No LevelButtonView under level node " + node.name, node);
                    continue;
                }
                button.Initialize(level, node.BattleZone);
                node.Initialize(level);
                levelButtons[level.Reference] = button;
            }
            for (; i < levelNodes.Length; i++)
            {
                levelNodes[i].gameObject.SetActive(false);
            }
        }

        private bool IsLocked(Feature feature)
        {
            // A missing feature reads as Locked, as on FeatureButton.
            FeatureLockStatus status;
            featureStatuses.TryGetValue(feature, out status);
            return status == FeatureLockStatus.Locked;
        }

        private void ClickSpellBook()
        {
            if (!IsLocked(Feature.SpellBook)) spellBookClicked.Dispatch();
        }

        private void ClickSkillUpgrades()
        {
            if (!IsLocked(Feature.SkillUpgrades)) skillUpgradesClicked.Dispatch();
        }

        private void ClickPlay()
        {
            // Nothing to play until a level is selected.
            if (!string.IsNullOrEmpty(SelectedLevel)) playClicked.Dispatch();
        }

        private void ClickSettings()
        {
            settingsClicked.Dispatch();
        }

        private void HidePlayerMessage()
        {
            playerMessage.SetActive(false);
        }

        private void HideReviewPrompt()
        {
            reviewPrompt.SetActive(false);
        }
    }
}
