/*
 * Maps the Stunned status to an animator bool and a sound toggle. Other statuses are ignored.
 */
using Arithmagic.Game.Model;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EntityStatusAnimator : MonoBehaviour
    {
        private static readonly int stunnedBool = Animator.StringToHash("Stunned");
        
        [SerializeField] private Animator animator = null;
        [SerializeField] private AudioSourceWrapper stunnedSound = null;

        public void AddStatus(EntityStatus status)
        {
            SetStatus(status, true);
        }

        public void RemoveStatus(EntityStatus status)
        {
            SetStatus(status, false);
        }

        /// <summary>
        /// Clearing Stunned is enough here, because it is the only status this class shows.
        /// EntityView.Die calls this method.
        /// </summary>
        public void RemoveAll()
        {
            SetStatus(EntityStatus.Stunned, false);
        }

        private void SetStatus(EntityStatus status, bool on)
        {
            switch (status)
            {
                case EntityStatus.Stunned:
                    animator.SetBool(stunnedBool, on);
                    stunnedSound.Toggle(on);
                    break;
            }
        }
    }
}
