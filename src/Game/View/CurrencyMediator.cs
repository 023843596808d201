/*
 * Connects the spawn-drops signal to CurrencyView. While the mediator is registered, each dispatch
 * carrying drop data and a position is passed straight to the view. The listener is removed in
 * OnRemove so the view is no longer called after removal.
 */
using Arithmagic.Data.Models;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class CurrencyMediator : EventMediator
    {
        #region Properties

        [Inject]
        public CurrencyView view { get; set; }

        [Inject]
        public VTVSpawnDropsAtPositionSignal spawnDropsSignal { get; set; }

        #endregion Properties

        #region Methods

        public override void OnRegister()
        {
            spawnDropsSignal.AddListener(SpawnDrops);
        }

        private void SpawnDrops(DropViewData dropData, Vector3 position)
        {
            view.SpawnDrops(dropData, position);
        }

        public override void OnRemove()
        {
            spawnDropsSignal.RemoveListener(SpawnDrops);
        }

        #endregion Methods
    }
}
