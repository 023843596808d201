/*
 * Runs a first-time tutorial overlay on the world map. Show activates the object, and each
 * highlight method sets the prompt text, moves one scene button into the highlight container, and
 * spawns a pointer as that button's child.
 */
using Arithmagic.Game.Level.View;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.WorldMap {

    public class WorldMapFTUEView : EventView {

        #region FIELDS

        [SerializeField] private Pointer pointerPrefab;

        [SerializeField] private Text ftueText;

        [SerializeField] private Transform highlightedObjectContainer;

        [Header ("Scene References")]
        [SerializeField] private Transform skillButton;
        [SerializeField] private Transform spellBookButton;

        #endregion

        #region METHODS

        public void Show () => gameObject.SetActive (true);
        public void HighlightSkillUpgradeButton () {
            ftueText.text = "You got your first skill point. Click below to upgrade your skills!";
            // Passing true keeps the button's world position while it changes parent. Each call
            // spawns another pointer.
            skillButton.SetParent (highlightedObjectContainer, true);
            Instantiate (pointerPrefab, skillButton);
        }

        public void HighlightSpellBookButton () {
            ftueText.text = "You got some new spells. Click below to customize your spellbook!";
            // Follows the same steps as the skill button, using the spellbook button.
            spellBookButton.SetParent (highlightedObjectContainer, true);
            Instantiate (pointerPrefab, spellBookButton);
        }

        #endregion
    }

}
