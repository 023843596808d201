/*
 * Shows an enemy's shield stack as one SubShieldContainer per shield id, held in a dictionary.
 * Initialize must run first because it creates that dictionary, records EnemyId and builds the
 * first, active shield. Later calls replace, collapse, add, disable or modify containers by id.
 * All of them index the dictionary directly except DisableShield, which ignores unknown ids.
 * UpdateActiveShields then leaves only the current shield and the next one visible.
 */
using System.Collections.Generic;
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EnemyShieldView : EventView
    {
        private static readonly int highlightBoolean = Animator.StringToHash("Highlight");
        private static readonly int perfectTrigger = Animator.StringToHash("Perfect");
        
        [SerializeField] private Animator stateAnimator = null;
        [SerializeField] private SubShieldContainer subShieldContainerPrefab = null;
        [SerializeField] private Transform subShieldContainer = null;
        [SerializeField] private GameObject bossIndicator = null;
        [SerializeField] private EnemyShieldStatusView statusView = null;
        [SerializeField] private AudioSourceWrapper perfectSound = null;

        /// <summary>
        /// This stays null until Initialize and is keyed by model shield id.
        /// </summary>
        private Dictionary<int, SubShieldContainer> shields = null;

        public int EnemyId { get; private set; }

        public void Initialize(int id, int shieldId, IShieldVisualizer shieldVisualizer, bool boss)
        {
            EnemyId = id;

            shields = new Dictionary<int, SubShieldContainer>();
            bossIndicator.SetActive(boss);

            AddShield(shieldId, shieldVisualizer);
            // Only the first shield is activated here; shields added later get their active state
            // from UpdateActiveShields.
            shields[shieldId].SetActive(true);

            ToggleHighlight(false);
        }

        public void ToggleHighlight(bool on)
        {
            stateAnimator.SetBool(highlightBoolean, on);
        }

        /// <summary>
        /// The same container object is reused. It is stored under the new id and the old key is
        /// then dropped, so old 3 and new 4 leave the container under key 4 only.
        /// </summary>
        public void ReplaceShield(int oldShieldId, int newShieldId, IShieldVisualizer shieldVisualizer)
        {
            shields[oldShieldId].DestroyShieldThenCreateNew(shieldVisualizer);
            shields[newShieldId] = shields[oldShieldId];
            shields.Remove(oldShieldId);
        }

        public void UpdateShield(int shieldId, IShieldVisualizer shieldVisualizer)
        {
            shields[shieldId].Collapse(shieldVisualizer);
        }

        public void AddRemainderShield(int shieldId, IShieldVisualizer shieldVisualizer)
        {
            SubShieldContainer remainder = AddShield(shieldId, shieldVisualizer);
            remainder.ShowAsRemainder();
        }

        public void AddStatus(EntityStatus status)
        {
            statusView.AddStatus(status);
        }
        
        public void RemoveStatus(EntityStatus status)
        {
            statusView.RemoveStatus(status);
        }

        public void ShowPerfect()
        {
            stateAnimator.SetTrigger(perfectTrigger);
            perfectSound.Toggle(true);
        }

        public void DisableShield(int shieldId)
        {
            // An unknown id returns quietly, so breaking the same shield a second time has no
            // effect.
            if (!shields.ContainsKey(shieldId))
            {
                return;
            }
            shields[shieldId].Disable(new StackingShieldVisualizer(0));
            shields.Remove(shieldId);
        }

        public void AddModifier(int shieldId, IShieldVisualizer shieldVis, ISpell spell)
        {
            shields[shieldId].AddModifier(shieldVis, spell.Operator, spell.Value);
        }

        /// <summary>
        /// When both ids are equal, the current active flags are left as they are.
        /// </summary>
        public void UpdateActiveShields(int currentShieldId, int nextCurrentShieldId)
        {
            if (currentShieldId == nextCurrentShieldId)
            {
                return;
            }
            
            if (currentShieldId != nextCurrentShieldId)
            {
                foreach (KeyValuePair<int, SubShieldContainer> kvp in shields)
                {
                    // For example, with current 2 and next 5, the entries keyed 2 and 5 become
                    // active and every other container is deactivated.
                    kvp.Value.SetActive(kvp.Key == currentShieldId || kvp.Key == nextCurrentShieldId);
                }
            }
        }

        private SubShieldContainer AddShield(int shieldId, IShieldVisualizer visualizer)
        {
            // The index is read before the new object exists, and every new container is moved to
            // this same slot, which shifts whatever already sat there one place later.
            int siblingIndex = bossIndicator.transform.GetSiblingIndex() + 1;

            SubShieldContainer shieldContainer = Instantiate(subShieldContainerPrefab, subShieldContainer, false);
            shieldContainer.Initialize(shieldId, visualizer);
            shields[shieldId] = shieldContainer;

            shieldContainer.transform.SetSiblingIndex(siblingIndex);

            return shieldContainer;
        }
    }
}
