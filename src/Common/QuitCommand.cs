/*
 * StrangeIoC command that logs a message and then asks Unity to quit the application.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.Common
{
    public class QuitCommand : Command
    {
        public override void Execute()
        {
            Debug.Log("Executing Quit Command.");
            Application.Quit();
        }
    }
}
