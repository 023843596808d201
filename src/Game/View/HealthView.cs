/*
 * Shows one entity's health as current over maximum. Initialize stores the id, draws the starting
 * values and subscribes to the shared update signal, so it has to run after injection. After that,
 * every update carrying the same id redraws the text.
 */
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    /// <summary>
    /// Shows the player's health as current over maximum and follows its health updates.
    /// </summary>
    public class HealthView : EventView
    {
        [SerializeField] private Text healthText = null;

        [Inject]
        public EntityHealthUpdateSignal healthUpdateSignal { get; set; }

        private int entityId;

        public void Initialize(int id, int current, int max)
        {
            entityId = id;
            Show(current, max);
            healthUpdateSignal.AddListener(UpdateHealth);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional call covers a view that is destroyed before its signal was
            // injected.
            healthUpdateSignal?.RemoveListener(UpdateHealth);
        }

        private void UpdateHealth(HealthUpdate update)
        {
            // The signal carries updates for every entity, so only the stored id is shown. For id
            // 3, an update of 7 and 10 shows "7/10".
            if (update.Id == entityId)
            {
                Show(update.HP, update.MaxHP);
            }
        }

        private void Show(int current, int max)
        {
            healthText.text = current + "/" + max;
        }
    }
}
