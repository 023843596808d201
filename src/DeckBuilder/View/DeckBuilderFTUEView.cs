/*
 * Runs a short first-time tutorial in the deck builder. Step1 highlights the multiplication
 * spell's minus button and the deck. NextStep first only changes the prompt, then moves the
 * highlight to the save button. Finish clears all highlights and makes the tutorial button hide
 * the view. All highlights share one list that is applied together and reverted before being
 * cleared, and the step counter links the calls, so Step1 must run before NextStep.
 */
using System.Collections.Generic;
using Arithmagic.Game.Level.View;
using UnityEngine;
using UnityEngine.UI;


namespace Arithmagic.DeckBuilder.View
{
    public class DeckBuilderFTUEView : strange.extensions.mediation.impl.EventView
    {
        /// <summary>
        /// Highlights now applied; each is reverted before the list is cleared.
        /// </summary>
        private List<IHighlight> currentHighlights = new List<IHighlight>();

        [SerializeField]
        private ButtonWrapper ftueButton;
        
        [SerializeField]
        private Transform highlightContainer;

        [SerializeField]
        private Pointer pointerPrefab;

        [SerializeField]
        private Text ftueText;

        [SerializeField]
        private Transform saveButton;

        [SerializeField]        
        private Transform deckContainer;

        private int step;

        public void Disable()
        {
            gameObject.SetActive(false);
        }

        public void Step1()
        {
            // The setup runs after a 0.1 second delay, so step only becomes 1 once it fires.
            this.Schedule(0.1f, () =>
            {
                ftueText.text = "Click the minus button to remove a multiplication spell from your deck!";
                var multiplySpell = FindObjectsOfType<PoolSpellView>().First(spell => spell.Reference == OwnableReference.BasicMultiplicationSpell);
                var multiplyMinusButton = multiplySpell.SubtractButton;
                currentHighlights.Add(new Reparent(multiplyMinusButton, multiplyMinusButton.transform.parent, highlightContainer, new Point(multiplyMinusButton, pointerPrefab)));
                // The deck is lifted into the highlight layer without a pointer.
                currentHighlights.Add(new Reparent(deckContainer, deckContainer.transform.parent, highlightContainer, null));
                currentHighlights.ForEach(h => h.Apply());
                step++;
            });
        }

        public void NextStep()
        {
            // After Step1, step is 1: the first NextStep sets it to 2 and only changes the text.
            // The second call falls through, swaps the highlights to the save button, and sets
            // step to 3. Any later call repeats that path.
            if (step == 1)
            {
                step++;
                ftueText.text = "Click once more to remove another.";
                return;
            }
            
            currentHighlights.ForEach(h => h.Revert());
            currentHighlights.Clear();
            
            this.Schedule(0.1f, () =>
            {
                ftueText.text = "Great work! You'll get less multiply spells in combat. Now hit save!";
                currentHighlights.Add(new CanvasHighlight(saveButton.gameObject, GetComponentInParent<Canvas>()));
                currentHighlights.Add(new Point(saveButton, pointerPrefab));
                currentHighlights.ForEach(h => h.Apply());
                step++;
            });
        }

        public void Finish()
        {
            currentHighlights.ForEach(h => h.Revert());
            currentHighlights.Clear();
            ftueText.text = "Don't forget to come back and configure your deck as needed!";
            // Rebinds the tutorial button so its next click hides the whole view.
            ftueButton.SetAction(() => gameObject.SetActive(false));
        }
    }
}
