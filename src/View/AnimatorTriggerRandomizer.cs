/*
 * Fires a named Animator trigger at random intervals, hashing the trigger name once at
 * initialization and reusing that hash on each firing.
 */
using UnityEngine;

namespace Arithmagic.View
{
    [RequireComponent(typeof(Animator))]
    public class AnimatorTriggerRandomizer : AnimationRandomizer
    {
        [SerializeField]
        private string trigger;
        private int triggerHash;
        private Animator animator;

        protected override void Initialize()
        {
            animator = GetComponent<Animator>();
            triggerHash = Animator.StringToHash(trigger);
        }

        protected override void TriggerAnimation()
        {
            animator.SetTrigger(triggerHash);
        }
    }
}
