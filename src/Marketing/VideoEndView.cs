/*
 * After a delay, plays the closing sequence: it resets the cursor, turns on the win music and
 * fires the animator's Start trigger.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Marketing
{
    public class VideoEndView : EventView
    {
        [SerializeField] private Animator animator;
        [SerializeField] private AudioSourceWrapper youWonMusic;
        /// <summary>
        /// Seconds from Show until the sequence starts; the default is one.
        /// </summary>
        [SerializeField] private float delaySeconds = 1f;

        public void Show()
        {
            this.Schedule(delaySeconds, () => {
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                youWonMusic.Toggle(true);
                animator.SetTrigger("Start");
            });
        }
    }
}
