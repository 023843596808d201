/*
 * Shows a feature's lock state on its button. SetStatus looks up this button's feature in the
 * status map and sets the Locked animator bool only when the status is Locked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class FeatureButton : MonoBehaviour
    {
        private readonly static int lockedBool = Animator.StringToHash("Locked");

        [SerializeField] private Animator animator;
        [SerializeField] private Feature feature;

        public Feature Feature { get { return feature; } }

        public void SetStatus(Dictionary<Feature, FeatureLockStatus> statuses)
        {
            FeatureLockStatus status;
            // If the key is missing, status keeps the enum's default value.
            statuses.TryGetValue(feature, out status);
            animator.SetBool(lockedBool, status == FeatureLockStatus.Locked);
        }
    }
}
