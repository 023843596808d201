/*
 * Base for shield displays driven by IShieldVisualizer snapshots. EquationShield implements it and
 * dispatches destroyedSignal from its Destroy method after removing its object.
 */
using Arithmagic.Game.Model;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public abstract class ShieldDisplay : MonoBehaviour
    {
        public class DestroyedSignal : Signal {}

        /// <summary>
        /// Each display creates its own signal instance, so listeners subscribe per shield.
        /// </summary>
        public DestroyedSignal destroyedSignal = new DestroyedSignal();

        public abstract void Initialize(IShieldVisualizer visualizer);

        public abstract void DestroyShieldThenCreateNew(IShieldVisualizer visualizer);
        
        public abstract void Collapse(IShieldVisualizer visualizer);

        public abstract void Disable(IShieldVisualizer visualizer);

        public abstract void AddModifier(IShieldVisualizer shieldVis, BRATETEC.Operator op, int spellValue);
    }
}
