/*
 * Connects the easy-mode-complete panel to the rest of the app. While the mediator is registered,
 * a click on the panel's change-difficulty button dispatches the difficulty-selected signal with
 * Challenge as the chosen difficulty.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.View
{
    public class EasyModeCompleteMediator : EventMediator
    {
        [Inject] public EasyModeCompleteView view { get; set; }
        [Inject] public VTMDifficultySelectedSignal difficultySelectedSignal { get; set; }

        public override void OnRegister()
        {
            view.difficultyChangeClicked.AddListener(OnDifficultyChanged);
        }

        public override void OnRemove()
        {
            view.difficultyChangeClicked.RemoveListener(OnDifficultyChanged);
        }

        private void OnDifficultyChanged()
        {
            // The difficulty is fixed here: this panel only ever requests Challenge.
            difficultySelectedSignal.Dispatch(GameDifficulty.Challenge);
        }
    }
}
