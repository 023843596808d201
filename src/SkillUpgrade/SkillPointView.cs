/*
 * Holds the current skill point count and mirrors each change to an icon, shifting it by a cost's
 * Quantity on refund or deduction.
 */
using Arithmagic.Common;
using Arithmagic.Game.Level.View;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.SkillUpgrade
{
    public class SkillPointView : EventView
    {
        [SerializeField] private SimpleOwnableIconView icon;

        /// <summary>
        /// Starts at 0 until Initialize runs; e.g. 5 points with a refund of 2 becomes 7, and
        /// nothing clamps the result.
        /// </summary>
        private int skillPoints;

        public void Initialize(int initialSkillPoints)
        {
            SetSkillPoints(initialSkillPoints);
        }

        public void RefundCost(OwnableViewData cost)
        {
            SetSkillPoints(skillPoints + cost.Quantity);
        }

        public void DeductCost(OwnableViewData cost)
        {
            
            SetSkillPoints(skillPoints - cost.Quantity);
        }

        private void SetSkillPoints(int points)
        {
            skillPoints = points;
            icon.Initialize(points);
        }
    }
}
