/*
 * Dispatches gameUpdateSignal once per Unity frame while started. Start and Stop, which implement
 * IGameTimer, only toggle that flag. gameUpdateSignal must be assigned before any frame runs with
 * sending on. Because Start is also a Unity message, Unity calls it on the component's first
 * frame.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using Arithmagic.View;
using Opencoding.CommandHandlers;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.Game
{
    public class GameLoop : MonoBehaviour, IGameTimer
    {
        public GameUpdateSignal gameUpdateSignal { get; set; }

        private bool sendUpdates = false;

        public void Start()
        {
            sendUpdates = true;
        }

        public void Stop()
        {
            sendUpdates = false;
        }

        private void Update()
        {
            if (sendUpdates)
            {
                gameUpdateSignal.Dispatch();
            }
        }
    }
}
