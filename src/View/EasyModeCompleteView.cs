/*
 * Wires the buttons of the panel shown after finishing the easier mode. Change-difficulty
 * dispatches a public signal that a mediator listens to. Credits spawns and opens a credits view,
 * and review opens the store page. Every close button destroys the whole panel.
 */
using Arithmagic.Common.Signals;
using Arithmagic.WorldMap;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.View
{
    public class EasyModeCompleteView : EventView
    {
        [SerializeField] private ButtonWrapper changeDifficultyButton;
        [SerializeField] private ButtonWrapper reviewButton;
        [SerializeField] private ButtonWrapper creditsButton;
        [SerializeField] private ButtonWrapper[] closeButtons;
        [SerializeField] private PrefabInstantiator creditsPrefabber;
        public ClickedSignal difficultyChangeClicked = new ClickedSignal();

        protected override void Start()
		{
			base.Start();
			// Dispatch is bound as a method group, so whichever listeners the signal holds at
			// click time receive the click, including the mediator's.
			changeDifficultyButton.SetAction(difficultyChangeClicked.Dispatch);
			creditsButton.SetAction(ShowCredits);
			reviewButton.SetAction(OpenStorePage);

			// Destroying gameObject removes the panel along with all its buttons.
			closeButtons.ForEach(b => b.SetAction(() => { Destroy(gameObject); }));
		}

		private void ShowCredits()
		{
			var creditsView = creditsPrefabber.InstantiateOne<CreditsView>();
			creditsView.Open();
		}

		private void OpenStorePage()
		{
			Helper.OpenStorePage();
		}
    }
}
