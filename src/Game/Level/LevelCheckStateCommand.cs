using Arithmagic.Game.Common;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Checks if the game is over after a change in health
    /// </summary>
    public class LevelCheckStateCommand : Command
    {
        #region Injected Properties

        [Inject]
        public IBattle battle { get; set; }
        [Inject]
        public IActiveEncounter encounters { get; set; }
        [Inject]
        public ILevelViewInfo levelViewInfo { get; set; }
        [Inject]
        public IGameLevel gameLevel { get; set; }
        [Inject]
        public HealthUpdate update { get; set; }
        [Inject]
        public GameOverSignal gameOverSignal { get; set; }
        [Inject]
        public EncounterResumeSignal resumeSignal { get; set; }
        [Inject]
        public NewWaveSignal newWaveSignal { get; set; }

        #endregion Injected Properties

        #region Methods

        /// <summary>
        /// Runs after a health change. It only acts when the update reports a death.
        /// </summary>
        public override void Execute()
        {
            // No changes in HP
            if (!update.Dead)
            {
                return;
            }

            // Once the game is over, a later death neither changes the result nor brings a wave.
            if (battle.GameOver)
            {
                return;
            }

            bool playerAlive = battle.IsFactionAlive(EntityFaction.Player);
            // Player died
            if (!playerAlive)
            {
                battle.GameOver = true;
                gameOverSignal.Dispatch(false);
                return;
            }

            // Player death is checked first, so if both sides die together the game is lost.
            bool enemiesAlive = battle.IsFactionAlive(EntityFaction.Enemy);
            // Enemies are still alive.
            if (enemiesAlive)
            {
                return;
            }

            // The wave is advanced before completion is checked, so AllEncountersComplete sees the
            // cleared wave.
            encounters.NextWave();

            // Enemies are dead and encounters are complete
            if (encounters.AllEncountersComplete())
            {
                battle.GameOver = true;
                gameOverSignal.Dispatch(true);
            }
            else if (this.gameLevel.AutoSpawnEncounters)
            {
                LevelViewInfo.WaveData wave = this.levelViewInfo.GetWave(this.encounters.CurrentWaveNumber);
                this.newWaveSignal.Dispatch(wave);
                resumeSignal.Dispatch();
            }
        }

        #endregion Methods
    }
}
