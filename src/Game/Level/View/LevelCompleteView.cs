/*
 * Shows the end-of-level results panel and turns its button clicks into signals. Awake hides the
 * panel and its content and clears the animator flag. Init creates the three signals. Open makes
 * the object active, and Display later fills and reveals the content after a delay. It plays win
 * or lose music, sets the buttons and result text from the data, and adds achievement, ownable and
 * hint lines. Each Click method dispatches its matching signal.
 */
using Arithmagic.Common.Signals;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using System.Collections.Generic;
using Arithmagic.Common;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.Level.View
{
    public class LevelCompleteView : EventView
    {
        /// <summary>
        /// Hashed once so every SetBool call on the "On" parameter reuses the integer id instead of
        /// the string.
        /// </summary>
        private static readonly int onBool = Animator.StringToHash("On");
        
        [Header("Content & Text")]
        [SerializeField] private GameObject content = null;
        [SerializeField] private GameObject youWonText = null;
        [SerializeField] private GameObject youLostText = null;
        [SerializeField] private GameObject skillPointHint = null;
        [SerializeField] private Text skillPointHintText = null;
        [SerializeField] private Color highlightColor;
        [SerializeField] private PrefabInstantiator achievementsContainer = null;
        [SerializeField] private PrefabInstantiator ownablesContainer = null;	

        [Header("Buttons")]
        [SerializeField] private GameObject tryAgainButton = null;
        [SerializeField] private GameObject nextLevelButton = null;
        [SerializeField] private GameObject homeButton = null;
        [SerializeField] private GameObject homeButtonNotificationBubble = null;
        public ClickedSignal tryAgainClickedSignal { get; private set; }
        public ClickedSignal nextLevelClickedSignal { get; private set; }
        public ClickedSignal mainMenuClickedSignal { get; private set; }

        [Header("Animation")]
        [SerializeField] private Animator animator = null;
        /// <summary>
        /// Delay handed to Schedule in Display before any result becomes visible.
        /// </summary>
        [SerializeField] private float delayBeforeDisplay;
        
        [Header("Music")]
        [SerializeField] private AudioSourceWrapper youWonMusic = null;
        [SerializeField] private AudioSourceWrapper youLostMusic = null;

        /// <summary>
        /// The signals are created here and not in Awake, so a Click method called before Init
        /// finds a null property and throws.
        /// </summary>
        public void Init()
        {
            tryAgainClickedSignal = new ClickedSignal();
            nextLevelClickedSignal = new ClickedSignal();
            mainMenuClickedSignal = new ClickedSignal();
        }
        
        public void Open()
        {
            gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Displays the level results simply.
        /// </summary>
        public void Display(FinalResultsViewData data)
        {
            // All work happens inside the scheduled callback, so after Open the panel stays empty
            // until the delay passes; data is captured by the closure.
            this.Schedule(delayBeforeDisplay, () =>
            {
                
                // Only one of the two music sources is switched on, chosen by data.Won.
                if(data.Won) youWonMusic.Toggle(true);
                else youLostMusic.Toggle(true);
                
                content.SetActive(true);
                animator.SetBool(onBool, true);
                
                // Each button's visibility comes from its own flag, so any mix of buttons,
                // including none, can be shown.
                tryAgainButton.SetActive(data.ShowReplayButton);
                nextLevelButton.SetActive(data.ShowNextLevelButton);
                homeButton.SetActive(data.ShowHomeButton);
                homeButtonNotificationBubble.SetActive(data.ShowHomeButtonNotification);
    
                var won = data.Won;
                youWonText.SetActive(won);
                youLostText.SetActive(!won);
    
                InitializeAchievements(data.Achievements);
                InitializeOwnables(data.Ownables);
                InitializeHint(data.Hint);
            });
        }

        public void ClickTryAgain()
        {
            tryAgainClickedSignal.Dispatch();
        }
        
        public void ClickMainMenu()
        {
            mainMenuClickedSignal.Dispatch();
        }
        
        public void ClickNextLevel()
        {
            nextLevelClickedSignal.Dispatch();
        }

        /// <summary>
        /// Root and content both start hidden, so Open alone shows nothing until Display's callback
        /// turns content on and sets the animator flag.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            animator.SetBool(onBool, false);
            gameObject.SetActive(false);
            content.SetActive(false);
        }

        /// <summary>
        /// For each entry, one line view is created through the container and initialised with it;
        /// an empty sequence adds no lines.
        /// </summary>
        private void InitializeAchievements(IEnumerable<AchievementViewData> achievements)
        {
            foreach (var achievement in achievements)
            {
                var achievementLine = achievementsContainer.InstantiateOneOfMany<ResultsAchievementLineView>();
                achievementLine.Initialize(achievement);
            }
        }

        /// <summary>
        /// Same pattern as the achievements, using the ownables container and its line type.
        /// </summary>
        private void InitializeOwnables(IEnumerable<OwnableViewData> ownables)
        {
            foreach (var ownable in ownables)
            {
                var ownableLine = ownablesContainer.InstantiateOneOfMany<ResultsOwnableGrantedLineView>();
                ownableLine.Initialize(ownable);
            }
        }

        /// <summary>
        /// The text is set whether or not ShowHint is true; the flag only controls whether the hint
        /// object is visible.
        /// </summary>
        private void InitializeHint(FinalResultsViewData.HintInfo hint)
        {
            skillPointHint.SetActive(hint.ShowHint);
            var amount = $"{hint.PerfectsRequired}/{hint.PerfectsRequired}";
            // Both the count and the words "skill point" are passed through Color with
            // highlightColor before being placed in the sentence.
            skillPointHintText.text = $"Get {amount.Color(highlightColor)} stars to earn a {"skill point".Color(highlightColor)} and strengthen your wizard!";
        }
    }
}
