/*
 * Links an enemy reference to the item it drops and to a random value giving the quantity dropped.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class EnemyDrop
    {
        public string EnemyReference;
        public Ownable DroppedItem;
        public RandomValue Quantity;

        public EnemyDrop(string enemyReference, Ownable droppedItem, RandomValue quantity)
        {
            this.EnemyReference = enemyReference;
            this.DroppedItem = droppedItem;
            this.Quantity = quantity;
        }
    }
}
