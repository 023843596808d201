using Arithmagic.Common.Signals;
using Arithmagic.DeckBuilder.View;
using strange.extensions.command.impl;

namespace Arithmagic.DeckBuilder
{
    /// <summary>
    /// Shows the spell book tutorial when the feature was just unlocked, marking it unlocked;
    /// otherwise hides the tutorial.
    /// </summary>
    public class StartCommand : Command
    {
        [Inject]
        public IFeatureUnlocker featureUnlocker { get; set; }

        [Inject]
        public PersistDataSignal persistDataSignal { get; set; }

        public override void Execute()
        {
            var ftueView = UnityEngine.Object.FindObjectOfType<DeckBuilderFTUEView>();
            if (featureUnlocker.GetStatus(Feature.SpellBook) == FeatureLockStatus.JustUnlocked)
            {
                featureUnlocker.SetStatus(Feature.SpellBook, FeatureLockStatus.Unlocked);
                persistDataSignal.Dispatch();
                ftueView.Step1();
            }
            else
            {
                ftueView.Disable();
            }
        }
    }
}
