/*
 * Base for components that fire an animation at random intervals: Start initializes the subclass
 * and begins a loop that waits a random time, triggers the animation, and restarts itself.
 */
using System.Collections;
using UnityEngine;

namespace Arithmagic.View
{
    public abstract class AnimationRandomizer : MonoBehaviour
    {
        [SerializeField]
        private float minRandomSeconds;

        [SerializeField]
        private float maxRandomSeconds;

        private Coroutine coroutine;

        protected abstract void Initialize();
        protected abstract void TriggerAnimation();

        void Start()
        {
            Initialize();
            coroutine = StartCoroutine(RandomlyTriggerAnimation());
        }

        void OnValidate()
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
                // Inspector edits during play restart the loop with the new range; before Start
                // there is no coroutine, so nothing happens.
                Start();
            }
        }

        IEnumerator RandomlyTriggerAnimation()
        {
            float seconds = Random.Range(minRandomSeconds, maxRandomSeconds);
            yield return new WaitForSeconds(seconds);
            TriggerAnimation();
            // Each round stores its new handle so that OnValidate stops the current one.
            coroutine = StartCoroutine(RandomlyTriggerAnimation());
        }
    }
}
