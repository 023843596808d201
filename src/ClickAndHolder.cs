/*
 * Repeats a UnityEvent while a pointer is held on this object, halving the delay after each tick
 * down to a floor of 0.1 seconds. OnPointerDown starts a chain of coroutines; each one waits,
 * fires and schedules the next, and OnPointerUp stops the latest one. When a Button sits on the
 * same object, a non-interactable button blocks the start and ends the chain.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickAndHolder : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    const float MIN_TICK_DURATION_SECONDS = 0.1f;
    [SerializeField] float initialTickDurationSeconds = 0.5f;
    [SerializeField] UnityEvent onTick;
    float tickDurationSeconds;
    bool pointerDown;
    Coroutine coroutine;
    Button button;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (button && !button.interactable)
        {
            return;
        }
        pointerDown = true;
        tickDurationSeconds = initialTickDurationSeconds;
        coroutine = StartCoroutine(SendTick());
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pointerDown = false;
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    IEnumerator SendTick()
    {
        yield return new WaitForSeconds(tickDurationSeconds);
        if (pointerDown)
        {
            if (!button || button.interactable)
            {
                InvokeEvent();
                // With the default start the waits run 0.5, 0.25, 0.125, then 0.1 for every later
                // tick.
                tickDurationSeconds = Mathf.Max(MIN_TICK_DURATION_SECONDS, tickDurationSeconds / 2);
                coroutine = StartCoroutine(SendTick());
            }
        }
    }

    void InvokeEvent()
    {
        if (onTick != null)
        {
            onTick.Invoke();
        }
    }

    void Start()
    {
        button = GetComponent<Button>();
    }
}
