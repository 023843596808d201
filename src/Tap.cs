/*
 * Apply places a copy of the pointer prefab as a child of the target transform, and Revert
 * destroys that copy, so each Revert needs a prior Apply.
 */
using Arithmagic.Game.Level.View;
using UnityEngine;

namespace Arithmagic
{
    public class Tap : IHighlight
    {
        Transform toPointAt;
        Pointer pointer;

        Pointer instantiated;

        public Tap(Transform toPointAt, Pointer pointer)
        {
            this.toPointAt = toPointAt;
            this.pointer = pointer;
        }

        public void Apply()
        {
            instantiated = MonoBehaviour.Instantiate(pointer, toPointAt);
        }

        public void Revert()
        {
            Object.Destroy(instantiated.gameObject);
        }
    }
}
