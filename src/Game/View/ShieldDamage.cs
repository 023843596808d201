/*
 * Base for components that are set up from a shield visualizer and later tweened toward another
 * visualizer over a given duration.
 */
using Arithmagic.Game.Model;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public abstract class ShieldDamage : MonoBehaviour
    {
        public abstract void Initialize(IShieldVisualizer visualizer);

        public abstract void TweenValue(IShieldVisualizer visualizer, float duration);
    }
}
