using strange.extensions.command.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Command responsible for setting up the battle to begin after the tutorial screen is read
    /// </summary>
    public class InitiateBattleCommand : Command
    {
        #region Injected Properties

        [Inject]
        public EncounterResumeSignal encounterResumeSignal { get; set; }

        [Inject]
        public ManaPoolToggleGenerationSignal manaPoolToggleGenerationSignal { get; set; }

        [Inject]
        public MTVSetLevelSignal setLevelSignal { get; set; }

        #endregion Injected Properties

        #region Methods

        public override void Execute()
        {
            // Waits 2 seconds before resuming. GameManager is the scheduler, so the delay does not
            // depend on this command object living on. The level's script starts first, then the
            // mana pool, made paused, starts with the battle.
            GameManager.Instance.Schedule(2f, () =>
            {
                this.setLevelSignal.Dispatch();
                this.encounterResumeSignal.Dispatch();
                this.manaPoolToggleGenerationSignal.Dispatch(true);
            });
        }

        #endregion Methods
    }
}
