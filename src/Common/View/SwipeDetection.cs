/*
 * Detects a swipe from one press and release. OnPointerDown records the time and screen position
 * and clears Fired. OnPointerUp fires swipedSignal and sets Fired only when the elapsed time lies
 * strictly between MinSwipeTime and MaxSwipeTime and the pointer moved more than MinSwipeDistance.
 * The thresholds are static, so changing them affects every instance.
 */
using Arithmagic.Common.Signals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Arithmagic.Common.View
{
    /// <summary>
    /// A simple way to detect swipes.
    /// </summary>
    public class SwipeDetection : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public static float MinSwipeTime = 0.05f;
        public static float MaxSwipeTime = 0.2f;
        public static float MinSwipeDistance = 20f;
        public SwipedSignal swipedSignal = new SwipedSignal();

        private float downTime;
        private Vector2 downPosition;
        public bool Fired { get; private set; }

        public float StoredTime
        {
            // Seconds since the last press. After ResetState this is a huge positive number,
            // because downTime is float.MinValue.
            get { return Time.time - downTime; }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            downTime = Time.time;
            downPosition = eventData.position;
            Fired = false;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            var storedTime = StoredTime;
            var storedDistance = (eventData.position - downPosition).magnitude;
            // For example, a press at 1.00s and a release at 1.15s, 30 pixels away, fires: 0.15 is
            // inside (0.05, 0.2) and 30 > 20. A release at 1.30s does not fire.
            if (storedTime > MinSwipeTime && storedTime < MaxSwipeTime && storedDistance > MinSwipeDistance)
            {
                swipedSignal.Dispatch();
                Fired = true;
            }
        }

        public void ResetState()
        {
            // This makes StoredTime exceed MaxSwipeTime, so a release with no new press cannot
            // count as a swipe.
            downTime = float.MinValue;
            Fired = false;
        }
    }
}
