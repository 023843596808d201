/*
 * Saves all game data through GameManager each time it runs, as bound to PersistDataSignal.
 */
using Arithmagic.Common.Signals;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Arithmagic
{
    public class PersistDataCommand : Command 
    { 
        public override void Execute()
        {
            GameManager.SaveAllData();
        }
	}
}
