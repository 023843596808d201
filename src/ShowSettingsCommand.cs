/*
 * Relays its trigger by dispatching ShowSettingsSignal, which CommonBindings binds as a singleton,
 * so every listener on that shared signal is notified.
 */
using Arithmagic.Common.Signals;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Arithmagic
{
    public class ShowSettingsCommand : Command 
    {
        [Inject]
        public ShowSettingsSignal showSettingsSignal { get; set; }

        public override void Execute()
        {
            showSettingsSignal.Dispatch();
        }
	}
}
