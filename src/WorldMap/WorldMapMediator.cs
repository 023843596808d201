using Arithmagic.Common.Signals;
using Arithmagic.Data;
using strange.extensions.mediation.impl;

namespace Arithmagic.WorldMap
{
    /// <summary>
    /// Turns world map button clicks into game signals, and keeps the view's selected level in
    /// step with the level buttons through LevelSelectSignal.
    /// </summary>
    public class WorldMapMediator : EventMediator
    {
        [Inject] public WorldMapView view { get; set; }
        [Inject] public EnterDeckBuilderScreenSignal enterDeckBuilderScreenSignal { get; set; }
        [Inject] public EnterSkillUpgradeScreenSignal enterSkillUpgradeScreenSignal { get; set; }
        [Inject] public LevelPlaySignal levelPlaySignal { get; set; }
        [Inject] public LevelSelectSignal levelSelectSignal { get; set; }
        [Inject] public ShowSettingsSignal showSettingsSignal { get; set; }
        [Inject] public IViewMappingDataStore viewMappings { get; set; }

        public override void OnRegister()
        {
            // The view keeps one dictionary of the level nodes' zones and refills it, so entering
            // a level finds its node's zone.
            viewMappings.SaveBattleZones(view.BattleZones);
            view.spellBookClicked.AddListener(OnSpellBookClicked);
            view.skillUpgradesClicked.AddListener(OnSkillUpgradesClicked);
            view.playClicked.AddListener(OnPlayClicked);
            view.settingsClicked.AddListener(OnSettingsClicked);
            view.levelSelected.AddListener(OnViewSelectedLevel);
            // A level button's click reaches the view through here, so play starts that level.
            levelSelectSignal.AddListener(OnLevelSelected);
        }

        public override void OnRemove()
        {
            view.spellBookClicked.RemoveListener(OnSpellBookClicked);
            view.skillUpgradesClicked.RemoveListener(OnSkillUpgradesClicked);
            view.playClicked.RemoveListener(OnPlayClicked);
            view.settingsClicked.RemoveListener(OnSettingsClicked);
            view.levelSelected.RemoveListener(OnViewSelectedLevel);
            levelSelectSignal.RemoveListener(OnLevelSelected);
        }

        private void OnSpellBookClicked()
        {
            enterDeckBuilderScreenSignal.Dispatch();
        }

        private void OnSkillUpgradesClicked()
        {
            enterSkillUpgradeScreenSignal.Dispatch();
        }

        private void OnPlayClicked()
        {
            levelPlaySignal.Dispatch(view.SelectedLevel);
        }

        private void OnSettingsClicked()
        {
            showSettingsSignal.Dispatch();
        }

        /// <summary>
        /// Every LevelButtonMediator listens to LevelSelectSignal, so each button updates.
        /// </summary>
        private void OnViewSelectedLevel(string reference)
        {
            levelSelectSignal.Dispatch(reference);
        }

        private void OnLevelSelected(string reference)
        {
            view.UpdateSelectedLevel(reference);
        }
    }
}
