/*
 * Moves a transform under another parent while a highlight is shown and puts it back afterwards,
 * keeping its world position both times. An optional second highlight is applied and reverted
 * after each move.
 */
using UnityEngine;

namespace Arithmagic
{
    public class Reparent : IHighlight
    {
        public readonly Transform oldParent;
        public readonly Transform newParent;
        public readonly Transform child;
        readonly IHighlight additionalHighlight;

        public Reparent(Transform child, Transform oldParent, Transform newParent, IHighlight additional = null)
        {
            this.child = child;
            this.oldParent = oldParent;
            this.newParent = newParent;
            additionalHighlight = additional;
        }

        public void Apply()
        {
            child.transform.SetParent(newParent, true);
            if (additionalHighlight != null)
            {
                additionalHighlight.Apply();
            }
        }

        public void Revert()
        {
            // Returns the child to the parent given at construction, not to the one it had when
            // Apply ran.
            child.SetParent(oldParent, true);
            if (additionalHighlight != null)
            {
                additionalHighlight.Revert();
            }
        }
    }
}
