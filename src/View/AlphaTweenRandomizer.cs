/*
 * Periodically dims every child sprite to a minimum alpha and brings it back to a maximum, driven
 * by the random timer in AnimationRandomizer. A single tween maps a 0..1 value onto a blend from a
 * fully transparent copy of originalColor to originalColor itself.
 */
using System;
using UnityEngine;

namespace Arithmagic.View
{
    public class AlphaTweenRandomizer : AnimationRandomizer
    {
        [Range(0f, 1f)]
        [SerializeField]
        private float maxAlpha;
        [Range(0f, 1f)]
        [SerializeField]
        private float minAlpha;

        [SerializeField]
        private float tweenDuration;

        [SerializeField]
        private float zoomLevelChangeTweenDuration = 0.3f;

        [SerializeField]
        private Color originalColor = Color.white;

        public float OriginalMaxAlpha { get { return originalMaxAlpha; } }

        public float OriginalMinAlpha { get { return originalMinAlpha; } }

        private float originalMaxAlpha;
        private bool initialized;
        private float originalMinAlpha;
        private SpriteRenderer[] spriteRenderers;
        private Color transparentColor;
        private SingleTween tween;

        public void SetAlphaRange(float min, float max)
        {
            // Initializing first saves the inspector range as the originals before it is
            // overwritten, even if this runs before Start.
            Initialize();
            minAlpha = min;
            maxAlpha = max;
            TriggerAnimation(zoomLevelChangeTweenDuration);
        }

        protected override void Initialize()
        {
            // The guard makes repeated calls from SetAlphaRange, Start and OnValidate restarts
            // harmless.
            if (initialized) { return; }

            originalMinAlpha = minAlpha;
            originalMaxAlpha = maxAlpha;
            initialized = true;
            // Renderers are gathered once, so children added later are not tinted.
            spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
            transparentColor = originalColor;
            transparentColor.a = 0f;

            tween = new SingleTween(gameObject, (float alpha) => {
                for (int i = 0; i < spriteRenderers.Length; i++)
                {
                    // With originalColor white, a value of 0.5 gives alpha 0.5 on every sprite.
                    spriteRenderers[i].color = Color.Lerp(transparentColor, originalColor, alpha);
                }
            }, tweenDuration);
            tween.SetValue(maxAlpha);
        }

        protected override void TriggerAnimation()
        {
            TriggerAnimation(tweenDuration);
        }

        private void TriggerAnimation(float duration)
        {
            // Dips to minAlpha over the given duration, then the callback tweens back to maxAlpha.
            tween.SetValue(minAlpha, () =>
            {
                tween.SetValue(maxAlpha);
            }, duration);
        }
    }
}
