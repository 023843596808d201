/*
 * Shows an achievement icon's completed state through the Animator's Complete bool. The last
 * requested state is cached in a field and pushed again in OnEnable. That way the bool is restored
 * whenever the object is re-enabled.
 */
using Arithmagic.Common;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class AchievementIconView : MonoBehaviour
    {
        [SerializeField] private GameObject achievedIcon;
        [SerializeField] private GameObject unachievedIcon;
        [SerializeField] private Animator animator;
        private bool complete;
        private readonly static int completeId = Animator.StringToHash("Complete");

        public void Initialize(AchievementViewData data)
        {
            complete = data.Complete;
            Initialize(data.Complete);
        }
        public void InitializeIncomplete(AchievementViewData data)
        {
            // Ignores data.Complete and starts unachieved, so a later AnimateCompletion can play
            // the change to complete.
            complete = false;
            Initialize(false);
        }
        public void AnimateCompletion()
        {
            complete = true;
            animator.SetBool(completeId, true);
        }

        private void Initialize(bool complete)
        {
            animator.SetBool(completeId, complete);
        }

        private void OnEnable()
        {
            Initialize(complete);
        }
    }
}
