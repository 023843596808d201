/*
 * Runs scripted tutorial steps. Show clears whatever is showing, then schedules the new step:
 * after the delay it sets the text, turns the panel on, builds one highlight for each name and
 * applies them all. Names are parsed by two regexes into pointer highlights over mana pool spells
 * or scene objects found by name. Hide stops the view's coroutines, reverts the applied highlights
 * and forgets them.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Arithmagic.Game.Common;
using Arithmagic.Game.View;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// Shows a level script's tutorial step after its delay, with a pointer on each thing it
    /// names: "SpellCastModeCast0_Slime2" drags spell 0 onto Slime2, "SpellCastModeCombine0_1"
    /// drags spell 0 onto spell 1, "SpellCastModeFlip0" taps spell 0, "ShieldSlime2" points at
    /// Slime2's shield.
    /// </summary>
    public class TutorialView : EventView
    {
        /// <summary>
        /// Group 1 is the mode word, group 2 the spell index and the optional group 3 the target
        /// after the underscore. "SpellCastModeCombine0_1" gives Combine, 0 and 1.
        /// </summary>
        private static readonly Regex castMode = new Regex(@"^SpellCastMode([A-Za-z]+)(\d+)(?:_(\w+))?$");
        /// <summary>
        /// Everything after "Shield" is a scene object name: "ShieldSlime2" gives Slime2.
        /// </summary>
        private static readonly Regex shield = new Regex(@"^Shield(\w+)$");

        [SerializeField] private GameObject panel = null;
        [SerializeField] private Text tutorialText = null;
        [SerializeField] private Pointer pointerPrefab = null;

        private List<IHighlight> currentHighlights = new List<IHighlight>();

        /// <summary>
        /// A new step takes the place of the one showing or waiting.
        /// </summary>
        public void Show(TutorialData data)
        {
            Hide();
            this.Schedule(data.DelaySeconds, () =>
            {
                tutorialText.text = data.Text;
                panel.SetActive(true);
                foreach (string highlight in data.Highlights)
                {
                    currentHighlights.Add(Highlight(highlight));
                }
                // Every highlight is built before any of them is applied.
                currentHighlights.ForEach(h => h.Apply());
            });
        }

        public void Hide()
        {
            StopAllCoroutines();
            // Each highlight is reverted before the list is cleared, so its effect is undone
            // before it is dropped.
            currentHighlights.ForEach(h => h.Revert());
            currentHighlights.Clear();
            panel.SetActive(false);
        }

        private IHighlight Highlight(string name)
        {
            Match match = shield.Match(name);
            if (match.Success)
            {
                return new Point(Entity(match.Groups[1].Value).GetComponentInChildren<EnemyShieldView>().transform, pointerPrefab);
            }
            // A name that matches neither pattern leaves group 2 empty, and int.Parse then throws
            // FormatException.
            match = castMode.Match(name);
            Transform spell = Spell(match.Groups[2].Value);
            switch (match.Groups[1].Value)
            {
                case "Flip":
                    return new Tap(spell, pointerPrefab);
                case "Combine":
                    return new ClickAndDrag(spell, Spell(match.Groups[3].Value), pointerPrefab);
                // Any mode other than Flip and Combine, such as Cast, drags the spell onto the
                // scene object named by group 3.
                default:
                    return new ClickAndDrag(spell, Entity(match.Groups[3].Value), pointerPrefab);
            }
        }

        private static Transform Spell(string index)
        {
            // The spell is taken from the first ManaPoolView found, by its position in the pool.
            return FindObjectOfType<ManaPoolView>().GetSpell(int.Parse(index)).transform;
        }

        private static Transform Entity(string name)
        {
            // GameObject.Find returns null when no active object has that name, and reading
            // transform then throws.
            return GameObject.Find(name).transform;
        }
    }
}
