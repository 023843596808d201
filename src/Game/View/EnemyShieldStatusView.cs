/*
 * Reflects only the Protected status, as an animator bool plus a sound toggle. Any other
 * EntityStatus passes through SetStatus with no effect.
 */
using Arithmagic.Game.Model;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EnemyShieldStatusView : MonoBehaviour
    {
        /// <summary>
        /// The parameter hash is computed once and shared by all instances.
        /// </summary>
        private static readonly int protectedBoolean = Animator.StringToHash("Protected");

        [SerializeField] private Animator animator = null;
        [SerializeField] private AudioSourceWrapper protectedSound = null;
        
        public void AddStatus(EntityStatus status)
        {
            SetStatus(status, true);
        }

        public void RemoveStatus(EntityStatus status)
        {
            SetStatus(status, false);
        }

        /// <summary>
        /// Add and remove share this path, differing only in on, so the animator and the sound
        /// always switch together.
        /// </summary>
        private void SetStatus(EntityStatus status, bool on)
        {
            switch (status)
            {
                case EntityStatus.Protected:
                    animator.SetBool(protectedBoolean, on);
                    protectedSound.Toggle(on);
                    break;
            }
        }
    }
}
