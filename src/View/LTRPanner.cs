/*
 * Moves the object along local X to maxX at a constant speed, then snaps it back to minX and
 * repeats. After Start, OnValidate cancels the running tween and restarts from the current
 * position, so inspector edits take effect in play mode.
 */
using UnityEngine;

namespace Arithmagic.View
{
    public class LTRPanner : MonoBehaviour
    {
        [SerializeField] float minX;
        [SerializeField] float maxX;
        [SerializeField] float speed;

        int? tweenId;

        bool allowFading;
        bool initialized;

        void OnValidate()
        {
            if (!initialized)
            {
                return;
            }
            if (tweenId != null)
            {
                LeanTween.cancel(tweenId.Value);
            }
            PanFrom(transform.localPosition.x);
        }

        void Start()
        {
            initialized = true;
            if (Mathf.Approximately(0, speed))
            {
                Log.Error("Speed cannot be 0", null);
                return;
            }
            PanFrom(transform.localPosition.x);
        }

        void PanFrom(float startX)
        {
            // Duration keeps speed constant: moving from x 0 to a maxX of 10 at speed 2 takes 5
            // seconds.
            float duration = (maxX - startX) / speed;
            tweenId = LeanTween.moveLocalX(gameObject, maxX, duration)
                .setOnComplete(() =>
                {
                    transform.localPosition = new Vector3(minX, transform.localPosition.y, transform.localPosition.z);
                    PanFrom(minX);
                }).id;
        }
    }
}
