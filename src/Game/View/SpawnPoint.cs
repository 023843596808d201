/*
 * Holds one placed child and one queued child. Queue reserves the spot, and SetFromQueue moves the
 * queued child into place, or clears the spot when nothing is queued. Set parents a child here at
 * the configured sibling index.
 */
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class SpawnPoint : MonoBehaviour
    {
        [SerializeField] private int siblingIndex = 0;

        private Transform child;
        private Transform nextChild;

        /// <summary>
        /// These use Unity's object truth test, so a destroyed child counts as absent.
        /// </summary>
        public bool Full => child;
        public bool QueueFull => nextChild;

        public void Queue(Transform child)
        {
            nextChild = child;
        }

        public void ReleaseQueue(Transform child)
        {
            // Only the given child leaves the queue; another child waiting there stays.
            if (nextChild == child)
                nextChild = null;
        }

        public void Set(Transform child, bool worldPositionStays)
        {
            this.child = child;
            this.child.SetParent(transform, worldPositionStays);
            this.child.SetSiblingIndex(siblingIndex);
        }

        public void SetFromQueue(bool worldPositionStays)
        {
            if (!QueueFull)
            {
                child = null;
            }
            else
            {
                // nextChild keeps its reference after this, so QueueFull stays true until
                // ReleaseQueue or Queue changes it.
                Set(nextChild, worldPositionStays);
            }
        }
    }
}
