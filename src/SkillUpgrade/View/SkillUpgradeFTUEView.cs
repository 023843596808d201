/*
 * Walks the player through spending a skill point on health, in three stages that share the
 * currentHighlights list. Step1HighlightPlusButton highlights the health purchase's buy button and
 * the skill point container. NextStep ignores its purchase data and moves to the second stage,
 * which highlights the health total value. The tutorial button then runs Step3TheEnd, which undoes
 * the last highlights and hides the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Arithmagic.View;
using System.Collections.Generic;
using UnityEngine.UI;
using Arithmagic.Game.Level.View;

namespace Arithmagic.SkillUpgrade.View
{
    public class SkillUpgradeFTUEView : EventView
    {
        [SerializeField]
        private Transform highlightContainer;
        [SerializeField] 
        private Pointer pointerPrefab;
        [SerializeField]
        private Text ftueText;
        [SerializeField] 
        private Transform skillPointContainer;

        [SerializeField] 
        private ButtonWrapper ftueButton;

        private int step;

        private List<IHighlight> currentHighlights = new List<IHighlight>();
        
		public void Disable() {
            this.gameObject.SetActive(false);
        }

		public void Step1HighlightPlusButton()
		{
            // The purchase lookup and the highlighting run inside the scheduled callback, after
            // the 0.1 delay passed to Schedule.
            this.Schedule(0.1f, () =>
            {
                ftueText.text = "Click the upgrade button to increase your health by using a skill point!";
                var healthPurchase = FindObjectsOfType<PurchaseView>().First(p => p.Upgrade.Reference == OwnableReference.Health);
                var buyButton = healthPurchase.BuyButton;
                // Only the buy button's highlight carries a Point built from the pointer prefab;
                // the skill point container gets null.
                currentHighlights.Add(new Reparent(buyButton, buyButton.parent, highlightContainer, new Point(buyButton, pointerPrefab)));
                currentHighlights.Add(new Reparent(skillPointContainer, skillPointContainer.parent, highlightContainer, null));

                currentHighlights.ForEach(h => h.Apply());
                
                step++;
            });
		}

		public void NextStep(Arithmagic.Common.PurchaseViewData viewData)
		{
            Step2HighlightTotalValue();
		}

        private void Step2HighlightTotalValue()
        {
            ftueText.text = "Now your health is higher! You'll need it for the coming levels.";
            // Each highlight is reverted before the list is cleared, so none stays applied once it
            // is dropped.
            currentHighlights.ForEach(h => h.Revert());
            currentHighlights.Clear();

            this.Schedule(0.1f, () =>
            {
                var healthPurchase = FindObjectsOfType<PurchaseView>().First(p => p.Upgrade.Reference == OwnableReference.Health);
                var value = healthPurchase.TotalValue;
                currentHighlights.Add(new Point(value, pointerPrefab));
                currentHighlights.Add(new Reparent(value, value.parent, highlightContainer, null));

                currentHighlights.ForEach(h => h.Apply());
                // The tutorial ends only when the player presses this button.
                ftueButton.SetAction(Step3TheEnd);
                step++;
            });
        }
        
        private void Step3TheEnd()
        {
            // Same revert-then-clear order as the second stage, done before the view is
            // deactivated.
            currentHighlights.ForEach(h => h.Revert());
            currentHighlights.Clear();
            this.gameObject.SetActive(false);
        }
    }
}
