/*
 * Wraps one shield's display with its own animator. Most calls pass straight to the ShieldDisplay;
 * SetActive toggles this object instead, and ShowAsRemainder fires the animator's Remainder
 * trigger. Initialize ties the container's life to the display's, so the whole object is destroyed
 * when the display signals its destruction.
 */
using Arithmagic.Game.Model;
using UnityEngine;

namespace Arithmagic.Game.View
{
    /// <summary>
    /// Holds the display of one of an enemy's shields and goes when the display destroys itself.
    /// </summary>
    public class SubShieldContainer : MonoBehaviour
    {
        /// <summary>
        /// The trigger name is hashed once and shared by all containers.
        /// </summary>
        private static readonly int RemainderTrigger = Animator.StringToHash("Remainder");

        [SerializeField] private Animator animator = null;
        [SerializeField] private ShieldDisplay shieldDisplay = null;

        public void Initialize(int shieldId, IShieldVisualizer visualizer)
        {
            // The listener is added before the display is initialized, so a destruction signalled
            // from then on, including during Initialize, still removes the container.
            shieldDisplay.destroyedSignal.AddListener(() => Destroy(gameObject));
            shieldDisplay.Initialize(visualizer);
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void DestroyShieldThenCreateNew(IShieldVisualizer visualizer)
        {
            shieldDisplay.DestroyShieldThenCreateNew(visualizer);
        }

        public void Collapse(IShieldVisualizer visualizer)
        {
            shieldDisplay.Collapse(visualizer);
        }

        public void ShowAsRemainder()
        {
            animator.SetTrigger(RemainderTrigger);
        }

        public void Disable(IShieldVisualizer visualizer)
        {
            shieldDisplay.Disable(visualizer);
        }

        public void AddModifier(IShieldVisualizer shieldVis, BRATETEC.Operator op, int spellValue)
        {
            shieldDisplay.AddModifier(shieldVis, op, spellValue);
        }
    }
}
