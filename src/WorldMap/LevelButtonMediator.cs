/*
 * Makes level buttons act as a single-selection group. A click on a view dispatches its reference
 * on the shared level-select signal. Every registered mediator hears it and marks its own view
 * selected only when the reference matches.
 */
using Arithmagic.Data;
using Arithmagic.Data.Models;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    public class LevelButtonMediator : EventMediator
    {
        [Inject] public LevelButtonView view { get; set; }
        [Inject] public LevelSelectSignal levelSelectSignal { get; set; }


        public override void OnRegister()
        {
            levelSelectSignal.AddListener(OnLevelSelected);
            view.clickedSignal.AddListener(OnLevelClick);
        }

        public override void OnRemove()
        {
            levelSelectSignal.RemoveListener(OnLevelSelected);
            view.clickedSignal.RemoveListener(OnLevelClick);
        }

        private void OnLevelClick()
        {
            levelSelectSignal.Dispatch(view.Reference);
        }

        private void OnLevelSelected(string level)
        {
            view.ToggleSelected(level == view.Reference);
        }
    }
}
