/*
 * Turns pointer events on a spell into a click or a drag, which the DragAndDropSpell component
 * handles, and raises a signal with the spell id when a spell view is dropped here. A drag moves
 * the drag component from idle to active, and releasing it ends the drag. A short, near-stationary
 * press counts as a click even mid-drag. The static thresholds are shared by every instance, and
 * CheatMediator changes them at runtime.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Arithmagic.Game.View
{
    public class SpellControls : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        public static float PointerDownDistanceThreshold = 5;
        public static float PointerDownTimeThreshold = 0.2f;
        [SerializeField] DragAndDropSpell dragAndDrop;
        float? pointerDownTime;

        public DroppedSignal droppedSignal = new DroppedSignal();
        public ClickedSignal clickedSignal = new ClickedSignal();

        public void ResetState()
        {
            dragAndDrop.ResetState();
        }

        public void ToggleInteraction(bool on)
        {
            dragAndDrop.enabled = on;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (dragAndDrop.Idle)
            {
                dragAndDrop.Transition(false);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (dragAndDrop.Active)
            {
                dragAndDrop.Transition(true);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            pointerDownTime = Time.time;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // A release counts as a click when no drag started, or when it came within 0.2 seconds
            // and under 5 units of the press point by default. If pointerDownTime is null the
            // lifted comparison is false, so only the idle case applies.
            if (dragAndDrop.Idle
                || (Time.time - pointerDownTime <= PointerDownTimeThreshold
                    && (eventData.pressPosition - eventData.position).magnitude < PointerDownDistanceThreshold))
            {
                clickedSignal.Dispatch();
                if (!dragAndDrop.Idle)
                {
                    dragAndDrop.Transition(true);
                }
            }
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (eventData.selectedObject)
            {
                SpellView sv = eventData.selectedObject.GetComponent<SpellView>();
                if (sv == null || sv.SpellId == null)
                {
                    return;
                }
                droppedSignal.Dispatch(sv.SpellId.GetValueOrDefault());
            }
        }

        public void CancelReset()
        {
            dragAndDrop.CancelReset();
        }

        public class ClickedSignal : Signal
        {

        }

        public class DroppedSignal : Signal<int>
        {

        }
    }
}
