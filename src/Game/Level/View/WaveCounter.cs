/*
 * Drives one wave marker's Animator. The Filled boolean holds the finished look and the Fill
 * trigger plays the fill animation. The parameter names are hashed once into static fields.
 */
using UnityEngine;

namespace Arithmagic.Game.Level.View
{
    public class WaveCounter : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField] private Animator animator;

        private static readonly int fillTrigger = Animator.StringToHash("Fill");
        private static readonly int filledBoolean = Animator.StringToHash("Filled");
        #endregion Serialized Fields 

        #region Methods

        public void SetFilled()
        {
            animator.SetBool(filledBoolean, true);
        }

        public void AnimateFill()
        {
            animator.SetTrigger(fillTrigger);
        }

        #endregion Methods
    }
}
