/*
 * Drives the settings menu. Initialize wires the help, credits, quit and close buttons, sets up
 * the difficulty selector and audio options from saved values, and hides the menu. Quit and
 * difficulty choices leave only through the two signals, which the mediator listens to. Initialize
 * must run before any other member, since it creates those signals.
 */
using System.Collections.Generic;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.View
{
    public class SettingsView : EventView
    {
        [SerializeField] ButtonWrapper[] closeMenuButtons;
        [SerializeField] GameObject settingsMenu;
        [SerializeField] PrefabInstantiator creditsPrefabber;
        [SerializeField] AudioOptionView[] audioOptions;

        [Header("Buttons")]
        [SerializeField] ArrowToggleList difficultySelection;
        [SerializeField] ButtonWrapper helpButton;
        [SerializeField] ButtonWrapper creditsButton;
        [SerializeField] ButtonWrapper quitButton;

        public ClickedSignal quitButtonClickSignal { get; private set; }
        public ToggleValueChangedSignal difficultyToggleValueChangedSignal { get; private set; }

        public void Initialize(Dictionary<SettingKey, float> soundValues, DifficultyViewData difficultyData)
        {
            quitButtonClickSignal = new ClickedSignal();
            difficultyToggleValueChangedSignal = new ToggleValueChangedSignal();
            creditsButton.SetAction(ShowCredits);
            quitButton.SetAction(Quit);
            helpButton.SetAction(Helper.OpenHelpPage);
            closeMenuButtons.ForEach((ButtonWrapper btn) => btn.SetAction(Close));
            difficultySelection.Initialize(difficultyData.CurrentlySelected, difficultyData.Options);
            foreach (AudioOptionView optionView in audioOptions)
            {
                // Throws KeyNotFoundException if soundValues lacks the key of any option's
                // parameter.
                optionView.Initialize(soundValues[optionView.Parameter]);
            }
            // Starts hidden, so the first ToggleOpen opens it.
            settingsMenu.SetActive(false);
        }

        public void ToggleOpen()
        {
            if (settingsMenu.activeSelf)
            {
                Close();
            }
            else
            {
                Open();
            }
        }

        public void Close()
        {
            settingsMenu.SetActive(false);
            // The difficulty is reported each time the menu closes, changed or not, so the same
            // value may be sent repeatedly.
            difficultyToggleValueChangedSignal.Dispatch(difficultySelection.CurrentlySelectedOption);
        }

        public void Open()
        {
            settingsMenu.SetActive(true);
        }

        void Quit()
        {
            quitButtonClickSignal.Dispatch();
        }

        private void ShowCredits()
        {
            WorldMap.CreditsView creditsView = creditsPrefabber.InstantiateOne<WorldMap.CreditsView>();
            creditsView.Open();
        }
    }
}
