/*
 * Relays shield and status signals to the single EnemyShieldView this mediator serves. OnRegister
 * subscribes four handlers and OnRemove unsubscribes the same four. Each handler compares the
 * entity id carried by the signal with view.EnemyId and ignores any mismatch, so updates meant for
 * other entities never reach this view. For a shield update, every sub-shield change is applied in
 * the order given, and only then are the active shields refreshed.
 */
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EnemyShieldMediator : EventMediator
    {
        [Inject] public EnemyShieldView view { get; set; }
        [Inject] public EntityShieldUpdateSignal enemyUpdateSignal { get; set; }
        [Inject] public EntityAddStatusSignal entityAddStatusSignal { get; set; }
        [Inject] public EntityRemoveStatusSignal entityRemoveStatusSignal { get; set; }
        [Inject] public EntityModifyShieldSignal entityModifyShieldSignal { get; set; }

        public override void OnRegister()
        {
            enemyUpdateSignal.AddListener(UpdateShield);
            entityModifyShieldSignal.AddListener(AddModifier);
            entityAddStatusSignal.AddListener(AddStatus);
            entityRemoveStatusSignal.AddListener(RemoveStatus);
        }

        /// <summary>
        /// This must remove exactly the delegates added in OnRegister, so the signals stop calling
        /// into this view after it is removed.
        /// </summary>
        public override void OnRemove()
        {
            enemyUpdateSignal.RemoveListener(UpdateShield);
            entityModifyShieldSignal.RemoveListener(AddModifier);
            entityAddStatusSignal.RemoveListener(AddStatus);
            entityRemoveStatusSignal.RemoveListener(RemoveStatus);
        }

        private void RemoveStatus(StatusUpdate status)
        {
            if (status.Id == view.EnemyId)
            {
                view.RemoveStatus(status.Status);
            }
        }

        private void AddStatus(StatusUpdate status)
        {
            if (status.Id == view.EnemyId)
            {
                view.AddStatus(status.Status);
            }
        }

        private void UpdateShield(ShieldUpdate update)
        {
            if (update.EntityId == view.EnemyId)
            {
                // Sub-updates are applied in list order, so a later entry can act on a shield id
                // that an earlier entry created or re-keyed.
                foreach (ShieldUpdate.SubShield subUpdate in update.SubUpdates)
                {
                    switch (subUpdate.status)
                    {
                        // An imperfect break only hides the shield, while a perfect break also
                        // plays the perfect effect.
                        case ShieldStatus.ImperfectlyBroken:
                            view.DisableShield(subUpdate.shieldId);
                            break;
                        case ShieldStatus.PerfectlyBroken:
                            view.DisableShield(subUpdate.shieldId);
                            view.ShowPerfect();
                            break;
                        case ShieldStatus.NewShield:
                            // This uses the update's current and next-current ids rather than
                            // subUpdate.shieldId, because the view re-keys its current container
                            // under the new id.
                            view.ReplaceShield(update.CurrentShield.shieldId, update.NextCurrentShieldId, subUpdate.visualizer);
                            break;
                        case ShieldStatus.NewRemainderShield:
                            view.AddRemainderShield(subUpdate.shieldId, subUpdate.visualizer);
                            break;
                        // Unchanged does nothing, and any status not listed falls to the default,
                        // which collapses that shield to the new visualizer.
                        case ShieldStatus.Unchanged:
                            break;
                        default:
                            view.UpdateShield(subUpdate.shieldId, subUpdate.visualizer);
                            break;
                    }
                }

                // This runs after the loop, so ids added or re-keyed above already exist when the
                // active flags are set.
                view.UpdateActiveShields(update.CurrentShield.shieldId, update.NextCurrentShieldId);
            }
        }

        private void AddModifier(int id, int shieldId, IShieldVisualizer shieldVis, ISpell spell)
        {
            if (id == view.EnemyId)
            {
                view.AddModifier(shieldId, shieldVis, spell);
            }
        }
    }
}
