/*
 * Turns the upgrade list's back click into a MainMenuSignal dispatch; the listener is added on
 * registration and removed on removal so the view's signal holds no stale handler.
 */
using Arithmagic.PauseMenu;
using strange.extensions.mediation.impl;

namespace Arithmagic.SkillUpgrade
{

    public class SkillUpgradeListMediator : EventMediator
    {
        [Inject]
        public SkillUpgradeListView view { get; set; }

        [Inject]
        public MainMenuSignal mainMenuSignal { get; set; }

        public override void OnRegister()
        {
            view.backSignal.AddListener(OnBack);
        }

        public override void OnRemove()
        {
            view.backSignal.RemoveListener(OnBack);
        }

        private void OnBack()
        {
            mainMenuSignal.Dispatch();
        }
    }
}
