/*
 * Immutable snapshot of one level for the world map views, filled once by its constructor. Order
 * is compared to find the levels after the last beaten one. Number is only the displayed label,
 * and Reference identifies the level in signals and lookups.
 */
using Arithmagic.Common;
using System.Collections.Generic;

namespace Arithmagic.WorldMap
{
    public class LevelViewData
    {
        public readonly string Reference;
        public readonly int Order;
        public readonly int Number;
        public readonly bool Selected;
        public readonly bool Accessible;
        public readonly bool LastUnlocked;
        public readonly bool Visible;
        public readonly bool Boss;
        /// <summary>
        /// LevelButtonView enumerates this in Initialize, creating one achievement view per item.
        /// </summary>
        public readonly IEnumerable<AchievementViewData> Achievements;

        public LevelViewData(string reference, int order, int number, bool selected, bool accessible, bool lastUnlocked, bool visible, bool bossLevel, IEnumerable<AchievementViewData> achievements)
        { 
            Reference = reference;
            Order = order;
            Number = number;
            Selected = selected;
            Accessible = accessible;
            LastUnlocked = lastUnlocked;
            Visible = visible;
            Boss = bossLevel;
            Achievements = achievements;
        }
    }
}
