/*
 * Connects one enemy view to the global signals. A click becomes an EntityPickedSignal with the
 * view's id. Toggle and health signals reach every mediator, so each handler ignores events for
 * other ids. OnRemove detaches the same handlers, so a removed view stops reacting.
 */
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View
{
    public class EnemyTargetMediator : EventMediator
    {
        [Inject]
        public EnemyTargetView view { get; set; }

        [Inject]
        public EntityPickedSignal entityPickedSignal { get; set; }

        [Inject]
        public EntityToggleSelectSignal entityToggleSelectSignal { get; set; }

        [Inject]
        public EntityHealthUpdateSignal healthUpdateSignal { get; set; }

        public override void OnRegister()
        {
            view.clickedSignal.AddListener(PickEnemy);
            entityToggleSelectSignal.AddListener(ToggleEnemySelect);
            healthUpdateSignal.AddListener(CheckForDeath);
        }

        public override void OnRemove()
        {
            view.clickedSignal.RemoveListener(PickEnemy);
            entityToggleSelectSignal.RemoveListener(ToggleEnemySelect);
            healthUpdateSignal.RemoveListener(CheckForDeath);
        }

        private void PickEnemy()
        {
            entityPickedSignal.Dispatch(view.EnemyId);
        }

        private void ToggleEnemySelect(int id, bool selected)
        {
            if (id != view.EnemyId) return;

            view.ToggleSelected(selected);
        }

        private void CheckForDeath(HealthUpdate healthUpdate)
        {
            // Only a dead health update for this enemy stops its clicks. The highlight is left as
            // it is.
            if (healthUpdate.Id != view.EnemyId || !healthUpdate.Dead) return;

            view.DisableInteraction();
        }
    }
}
