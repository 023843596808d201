/*
 * Shows one string of a list in a label; Initialize stores the list, points the buttons at the
 * index one below and one above the current one, and shows the starting index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.View
{
    /// <summary>
    /// Shows one option of a list; the arrows step to the previous or next option, wrapping round.
    /// </summary>
    public class ArrowToggleList : MonoBehaviour
    {
        [SerializeField] private ButtonWrapper previousButton;
        [SerializeField] private ButtonWrapper nextButton;
        [SerializeField] private Text label;

        private List<string> options;

        public int CurrentlySelectedOption { get; private set; }

        public void Initialize(int selected, List<string> options)
        {
            this.options = options;
            previousButton.SetAction(() => Select(CurrentlySelectedOption - 1));
            nextButton.SetAction(() => Select(CurrentlySelectedOption + 1));
            Select(selected);
        }

        private void Select(int option)
        {
            // Adding Count wraps a step past either end: with 3 options, 0 − 1 gives (−1+3)%3 = 2
            // and 2 + 1 gives (3+3)%3 = 0.
            CurrentlySelectedOption = (option + options.Count) % options.Count;
            label.text = options[CurrentlySelectedOption];
        }
    }
}
