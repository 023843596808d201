using Arithmagic.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// One achievement on the results screen with its progress.
    /// </summary>
    public class ResultsAchievementLineView : MonoBehaviour
    {
        [SerializeField] private Text label = null;
        [SerializeField] private GameObject completeIcon = null;

        public void Initialize(AchievementViewData achievement)
        {
            label.text = achievement.FancyName + " " + achievement.RequirementType + " " + achievement.Progress + "/" + achievement.ProgressRequired;
            completeIcon.SetActive(achievement.Complete);
        }
    }

    /// <summary>
    /// One ownable the level granted, with its quantity.
    /// </summary>
    public class ResultsOwnableGrantedLineView : MonoBehaviour
    {
        [SerializeField] private Text label = null;

        public void Initialize(OwnableViewData ownable)
        {
            label.text = "+" + ownable.Quantity + " " + ownable.Reference;
        }
    }
}
