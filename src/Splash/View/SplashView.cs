/*
 * Splash screen view: Initialize builds its click signals, spawns the settings panel with sound
 * and difficulty data, hides the difficulty modal and wires each button to a private handler that
 * dispatches the matching signal. The mediator subscribes to those signals and can reopen the
 * modal.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Arithmagic.Splash.View
{
    public class SplashView : EventView {

        [SerializeField]
        private PrefabInstantiator settingsContainer;

        [SerializeField]
        private GameObject difficultySelectionModal;

        [SerializeField]
        private ButtonWrapper startButton, easyDifficultyButton, normalDifficultyButton, settingsButton;

        /// <summary>
        /// Null until Initialize runs; each call replaces all four with new instances, dropping
        /// listeners added to the previous ones.
        /// </summary>
        public ClickedSignal startClicked { get; set; }
        public ClickedSignal easyClickedSignal { get; set; }
        public ClickedSignal normalClickedSignal { get; set; }
        public ClickedSignal settingsClicked { get; set; }

        public void Initialize(
            Dictionary<SettingKey, float> soundOptions,
            DifficultyViewData difficultyViewData)
        {
            startClicked = new ClickedSignal();
            easyClickedSignal = new ClickedSignal();
            normalClickedSignal = new ClickedSignal();
            settingsClicked = new ClickedSignal();

            // Set up the settings first, as this contains the volume
            settingsContainer.InstantiateOneOfMany<SettingsView>().Initialize(soundOptions, difficultyViewData);

            // Only used on npeorder difficulty setting
            difficultySelectionModal.SetActive(false);

            // Buttons point at private methods rather than the signals, so each click dispatches
            // whichever signal instance the property holds when clicked.
            startButton.SetAction(ClickStart);
            easyDifficultyButton.SetAction(ClickEasy);
            normalDifficultyButton.SetAction(ClickNormal);
            settingsButton.SetAction(ClickSettings);
        }

        /// <summary>
        /// Called through the mediator when MTVShowDifficultySelectSignal fires; only Initialize
        /// hides the modal again.
        /// </summary>
        public void ShowDifficultySelectionModal()
        {
            difficultySelectionModal.SetActive(true);
        }

        private void ClickEasy()
        {
            easyClickedSignal.Dispatch();
        }

        private void ClickNormal()
        {
            normalClickedSignal.Dispatch();
        }

        private void ClickStart()
        {
            startClicked.Dispatch();
        }

        private void ClickSettings()
        {
            settingsClicked.Dispatch();
        }
    }
}
