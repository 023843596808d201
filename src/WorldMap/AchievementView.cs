/*
 * Holds a single achievement icon under a container. The first Initialize or InitializeIncomplete
 * call picks the prefab whose name equals the data's RequirementType and instantiates it. Later
 * calls reuse that icon and only refresh its state. AnimateCompletion forwards to the icon only
 * when complete is true.
 */
using Arithmagic.Common;
using System;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class AchievementView : MonoBehaviour
    {
        [SerializeField] private Transform customSkillContainer;
        [SerializeField] private AchievementIconView[] achievementPrefabs;
        private AchievementIconView view;

        public void Initialize(AchievementViewData achievementViewData)
        {
            Instantiate(achievementViewData);
            view.Initialize(achievementViewData);
        }

        public void InitializeIncomplete(AchievementViewData achievementViewData)
        {
            Instantiate(achievementViewData);
            view.InitializeIncomplete(achievementViewData);
        }
        public void AnimateCompletion(bool complete)
        {
            if (!complete) return;
            view.AnimateCompletion();
        }

        private void Instantiate(AchievementViewData viewData)
        {
            if (!view)
            {
                var prefab = Array.Find(achievementPrefabs, p => p.name == viewData.RequirementType);
                // Passing false as the last argument keeps the prefab's local layout relative to
                // the container rather than its world position.
                view = Instantiate(prefab, customSkillContainer, false);
            }
        }
    }
}
