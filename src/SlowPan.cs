/*
 * When enabled, sets the main camera to the first position at minFov. After a short wait it pans
 * through the remaining positions one at a time, then tweens the field of view from minFov to
 * maxFov.
 */
using System.Collections;
using UnityEngine;

public class SlowPan : MonoBehaviour
{
    [SerializeField] private Vector3[] positions;
    [SerializeField] private float maxFov;
    [SerializeField] private float minFov;
    [SerializeField] private float secondsToWait = 0.5f;
    [SerializeField] private float panTime = 2.5f;
    [SerializeField] private float zoomTime = 5f;
    [SerializeField] private LeanTweenType zoomEase = LeanTweenType.easeInBounce; 

    private void OnEnable()
    {
        Camera.main.fieldOfView = minFov;
        // positions needs at least one entry for this line to run.
        Camera.main.transform.position = positions[0];
        StartCoroutine(TweenSlowPan());
    }
    
    private IEnumerator TweenSlowPan()
    {
        yield return new WaitForSeconds(secondsToWait);

        // Each pan gets its full duration before the next one starts, so four positions with
        // panTime 2.5 take 7.5 seconds of panning before the zoom begins.
        for (int i = 1; i < positions.Length;) {
            LeanTween.move(Camera.main.gameObject, positions[i++], panTime).setEase(LeanTweenType.easeInOutQuad);
            yield return new WaitForSeconds(panTime);
        }

        LeanTween.value(Camera.main.gameObject, value => Camera.main.fieldOfView = value, minFov, maxFov, zoomTime).setEase(zoomEase);
  
    }
}
