/*
 * Spawns one ItemDrop for each entry in the drop data. Each drop is parented under this view, set
 * up with its reference and quantity, and then animated.
 */
using Arithmagic.Data.Models;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class CurrencyView : EventView
    {
        #region Serialized Fields

        [SerializeField] private ItemDrop dropPrefab;

        #endregion Serialized Fields 

        #region Methods

        public void SpawnDrops(DropViewData dropData, Vector3 position)
        {
            foreach (Drop drop in dropData.drops)
            {
                // The drop is created without keeping its world position and then moved, so every
                // drop starts at the same given point.
                ItemDrop itemDrop = Instantiate(dropPrefab, transform, false);
                itemDrop.transform.position = position;
                itemDrop.Initialize(drop.reference, drop.quantity);
                itemDrop.Animate();
            }
        }

        #endregion Methods
    }
}
