/*
 * Fills a notification bubble through a request and a response. On register the mediator first
 * listens for responses, then asks for data for its view's type. All bubbles share the response
 * signal, so each one applies only responses matching its own type.
 */
using Arithmagic.Data;
using Arithmagic.Data.Models;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    public class NotificationBubbleMediator : EventMediator
    {
        [Inject] public NotificationBubbleView view { get; set; }
        [Inject] public VTMRequestNotificationDataSignal requestSignal { get; set; }
        [Inject] public MTVResponseNotificationDataSignal responseSignal { get; set; }

        public override void OnRegister()
        {
            // Subscribing before dispatching the request lets a reply sent during that dispatch
            // still be caught.
            responseSignal.AddListener(UpdateNotification);
            requestSignal.Dispatch(view.Type);
        }

        public override void OnRemove()
        {
            responseSignal.RemoveListener(UpdateNotification);
        }

        private void UpdateNotification(NotificationType type, string value)
        {
            if (view.Type == type)
            {
                view.SetText(value);
            }
        }
    }
}
