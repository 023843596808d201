/*
 * A text bubble that stays hidden until SetText gives it content; once text arrives it shows
 * itself and stays visible.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    public class NotificationBubbleView : EventView
    {
        [SerializeField] private Text text;
        [SerializeField] private NotificationType type;
        public NotificationType Type { get { return type; } }

        /// <summary>
        /// Remembered so that Awake, if it runs after SetText has activated the object, does not
        /// hide the bubble again.
        /// </summary>
        private bool active = false;

        public void SetText(string text)
        {
            active = true;
            gameObject.SetActive(true);
            this.text.text = text;
        }

        protected override void Awake()
        {
            base.Awake();
            // This needed to be put into awake because it was happening before the VTMRequestNotification.
            gameObject.SetActive(active);
        }
    }
}
