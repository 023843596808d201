/*
 * A highlight that puts a pointer instance under the target transform and starts its swipe. Revert
 * destroys the instance that Apply stored, so Apply must run first.
 */
using Arithmagic.Game.Level.View;
using UnityEngine;

namespace Arithmagic
{
    public class Swipe : IHighlight
    {
        private readonly Transform toPointAt;
        private readonly Pointer pointer;

        private Pointer instantiated;

        public Swipe(Transform toPointAt, Pointer pointer)
        {
            this.toPointAt = toPointAt;
            this.pointer = pointer;
        }

        public void Apply()
        {
            // The instance is parented to toPointAt, so it moves with the target.
            instantiated = Object.Instantiate(pointer, toPointAt);
            instantiated.Swipe();
        }

        public void Revert()
        {
            Object.Destroy(instantiated.gameObject);
        }
    }
}
