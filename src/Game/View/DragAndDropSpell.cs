/*
 * Moves a spell card between its slot and a free drag state. Transition goes from Idle to Dragging
 * on a press and back on a release, and BeginDrag lifts the card onto the root canvas. OnDrag then
 * keeps the card under the pointer, and ResetState returns it to the parent, sibling index and
 * position recorded on the first lift. After CancelReset, ResetState does nothing, so the card
 * stays where it is.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    public class DragAndDropSpell : MonoBehaviour, IDragHandler
    {
        private enum State
        {
            Idle,
            Dragging,
        }
        
        [SerializeField] private CanvasGroup canvasGroup = null;

        private State state;
        private Vector3 originalPosition;
        private int originalSiblingIndex;
        private Transform originalParent;

        /// <summary>
        /// Cleared by CancelReset and never set back here, which makes ResetState a no-op for the
        /// rest of this component's life.
        /// </summary>
        private bool resetAllowed = true;

        public bool Idle => state == State.Idle;
        public bool Active => !Idle;

        public void ResetState()
        {
            if (!resetAllowed)
            {
                return;
            }

            // If the card was never lifted there is no recorded slot yet; BeginDrag records it
            // from the current parent and lifts the card, so the lines below put it straight back.
            if (!originalParent)
            {
                BeginDrag();
            }

            transform.SetParent(originalParent, false);
            transform.SetSiblingIndex(originalSiblingIndex);
            transform.position = originalPosition;
            canvasGroup.blocksRaycasts = true;

            //so that it lines up nicely with the other spells in the parent
            RectTransform rt = transform as RectTransform;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;

            state = State.Idle;

            ToggleShadows(true);
        }

        private void ToggleShadows(bool on)
        {
            var shadows = GetComponentsInChildren<Shadow>();
            foreach (var shadow in shadows)
            {
                shadow.enabled = on;
            }
        }

        /// <summary>
        /// Only a press while idle starts a drag, and a release while idle is ignored. In Dragging
        /// any call resets the card, logging an error first when it was not a release.
        /// </summary>
        public void Transition(bool released)
        {
            switch (state)
            {
                case State.Idle:
                    if (!released)
                    {
                        state = State.Dragging;
                        BeginDrag();
                    }

                    break;
                case State.Dragging:
                    if (!released)
                    {
                        Log.Error("Should never transition state from dragging into idle without released");
                    }

                    ResetState();
                    break;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (Idle)
            {
                return;
            }

            switch (state)
            {
                case State.Dragging:
                    // Marks this card as the event's selected object and moves it to the pointer's
                    // position on each drag event.
                    eventData.selectedObject = gameObject;
                    transform.position = eventData.position;
                    break;
            }
        }

        public void CancelReset()
        {
            resetAllowed = false;
        }
        
        private void BeginDrag()
        {
            SetInitialValues();

            RectTransform rt = transform as RectTransform;
            // The drawn size is read before the anchors change, because with both anchors at the
            // centre, sizeDelta alone sets the size, so the card keeps its dimensions.
            Vector2 size = new Vector2(rt.rect.width, rt.rect.height);

            //to allow it to be in the center of the screen (i do this in case you want to animate flipping them over before dragging).
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = size;

            // While lifted, the card stops blocking raycasts, so pointer events reach whatever
            // lies under it.
            canvasGroup.blocksRaycasts = false;

            // Passing true keeps the world position, so moving up to the canvas does not make the
            // card jump.
            transform.SetParent(GetComponentInParent<Canvas>().transform, true);

            ToggleShadows(false);
        }

        private void SetInitialValues()
        {
            // Recorded only on the first lift, so every later reset returns to that same slot.
            if (!originalParent)
            {
                originalParent = transform.parent;
                originalSiblingIndex = transform.GetSiblingIndex();
                originalPosition = transform.position;
            }
        }
    }
}
