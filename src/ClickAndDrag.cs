/*
 * Shows a drag hint. Apply spawns a copy of the pointer prefab under start and loops it toward
 * end, and Revert destroys that copy, so Revert needs a prior Apply.
 */
using Arithmagic.Game.Level.View;
using UnityEngine;

namespace Arithmagic
{
    public class ClickAndDrag : IHighlight
    {
        Transform start;
        Transform end;
        Pointer pointer;

        Pointer instantiated;

        public ClickAndDrag(Transform start, Transform end, Pointer pointer)
        {
            this.start = start;
            this.end = end;
            this.pointer = pointer;
        }

        public void Apply()
        {
            instantiated = MonoBehaviour.Instantiate(pointer, start);
            instantiated.LoopMovement(end);
        }

        public void Revert()
        {
            Object.Destroy(instantiated.gameObject);
        }
    }
}
