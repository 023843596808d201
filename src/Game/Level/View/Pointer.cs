using System.Collections;
using UnityEngine;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// The tutorials' pointing hand: it points where it is placed, moves again and again towards
    /// a target, or plays its swipe.
    /// </summary>
    public class Pointer : MonoBehaviour
    {
        private static readonly int SWIPE_TRIGGER = Animator.StringToHash("Swipe");

        [SerializeField] private Animator animator;
        [SerializeField] private float moveSeconds = 1f;

        public void LoopMovement(Transform end)
        {
            StartCoroutine(Move(transform.position, end));
        }

        public void Swipe()
        {
            animator.SetTrigger(SWIPE_TRIGGER);
        }

        private IEnumerator Move(Vector3 start, Transform end)
        {
            while (true)
            {
                for (float time = 0; time < moveSeconds; time += Time.deltaTime)
                {
                    transform.position = Vector3.Lerp(start, end.position, time / moveSeconds);
                    yield return null;
                }
            }
        }
    }
}
