/*
 * Scales the alpha range of child cloud tweens with the map's zoom level once fading is allowed.
 * The range is recomputed on every zoom change and whenever fading is switched.
 */
using UnityEngine;

namespace Arithmagic.View
{
    public class Cloud : MonoBehaviour
    {
        bool allowFading;
        AlphaTweenRandomizer[] clouds;

        public void AllowFading(bool allow)
        {
            allowFading = allow;
            OnZoomLevelChange(Pan.Instance.ZoomLevel);
        }

        void Start()
        {
            Pan.Instance.ZoomLevelChange += OnZoomLevelChange;
        }

        void OnZoomLevelChange(float zoomPercentage)
        {
            if (!allowFading)
            {
                return;
            }
            if (clouds == null)
            {
                // Looked up once and cached.
                clouds = GetComponentsInChildren<AlphaTweenRandomizer>();
            }
            for (int i = 0; i < clouds.Length; i++)
            {
                // Lerp clamps zoom to 0..1. Example: an original range of 0.4–0.8 gives 0–0.4 at
                // zoom 0, 0.2–0.6 at 0.5, and 0.4–0.8 at 1.
                float minAlpha = Mathf.Lerp(0, clouds[i].OriginalMinAlpha, zoomPercentage);
                float maxAlpha = Mathf.Lerp(clouds[i].OriginalMaxAlpha - clouds[i].OriginalMinAlpha, clouds[i].OriginalMaxAlpha, zoomPercentage);
                clouds[i].SetAlphaRange(minAlpha, maxAlpha);
            }
        }
    }
}
