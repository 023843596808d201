using System.Collections.Generic;
using Arithmagic.Common;
using strange.extensions.signal.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// What the results screen shows at the end of a level. The four flags are the buttons the
    /// screen offers: home once the map is open to the player (the tutorial is beaten or something
    /// was just finished), a notification on home when there is progress to see there, next level
    /// after a win that finished nothing, and try again unless something was just finished.
    /// </summary>
    public class FinalResultsViewData
    {
        /// <summary>
        /// Whether to hint at the perfects that earn a skill point, and how many that takes.
        /// </summary>
        public class HintInfo
        {
            public readonly bool ShowHint;
            public readonly int PerfectsRequired;

            public HintInfo(bool showHint, int perfectsRequired)
            {
                ShowHint = showHint;
                PerfectsRequired = perfectsRequired;
            }
        }

        public readonly bool Won;
        public readonly IEnumerable<AchievementViewData> Achievements;
        public readonly IEnumerable<OwnableViewData> Ownables;
        public readonly HintInfo Hint;
        public readonly bool ShowHomeButton;
        public readonly bool ShowHomeButtonNotification;
        public readonly bool ShowNextLevelButton;
        public readonly bool ShowReplayButton;

        public FinalResultsViewData(bool won, IEnumerable<AchievementViewData> achievements, IEnumerable<OwnableViewData> ownables, HintInfo hint,
            bool showHomeButton, bool showHomeButtonNotification, bool showNextLevelButton, bool showReplayButton)
        {
            Won = won;
            Achievements = achievements;
            Ownables = ownables;
            Hint = hint;
            ShowHomeButton = showHomeButton;
            ShowHomeButtonNotification = showHomeButtonNotification;
            ShowNextLevelButton = showNextLevelButton;
            ShowReplayButton = showReplayButton;
        }
    }

    /// <summary>
    /// Shows the results of the level that just ended.
    /// </summary>
    public class MTVShowFinalResultsSignal : Signal<FinalResultsViewData> { }

    /// <summary>
    /// Asks to play the same level again.
    /// </summary>
    public class SameLevelSignal : Signal { }

    /// <summary>
    /// Asks to play the level after this one.
    /// </summary>
    public class NextLevelSignal : Signal { }
}
