using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The game as the host runs it, on a PlayerPrefs file of its own.
    /// </summary>
    public sealed class Game : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        /// <summary>The engine's log; an exception that game code throws is logged there.</summary>
        private readonly StringWriter log = new StringWriter();
        public readonly GameHost Host;
        private readonly string prefsFile;

        public Game(string prefsFile = null)
        {
            this.prefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
            PlayerPrefs.FilePath = this.prefsFile;
            Debug.Out = log;
            Host = new GameHost(Output);
            Host.Start();
        }

        public string PrefsFile => prefsFile;

        /// <summary>Runs a typed command and returns what it printed.</summary>
        public string Run(string line)
        {
            Output.GetStringBuilder().Clear();
            Host.Execute(line);
            Assert.DoesNotContain("[exception]", log.ToString());
            return Output.ToString();
        }

        /// <summary>Leaves as the player would, keeping the PlayerPrefs file for a restart.</summary>
        public Game Restart()
        {
            Application.Quit();
            return new Game(prefsFile);
        }

        public void Dispose()
        {
        }
    }
}
