/*
 * Data for level scripts. Each GameLevelScriptLine pairs a signal name with the actions for that
 * signal. Each GameLevelScriptAction names its kind with one of the string constants and carries
 * the fields that kind uses. Each constructor fills only the fields its kind needs and leaves the
 * rest at their defaults.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class GameLevelScriptAction
    {
        /// <summary>
        /// Type holds one of these strings, so an action's kind is compared as plain text.
        /// </summary>
        public const string SET_MANA_POOL = "SetManaPool";
        public const string SHOW_TUTORIAL = "ShowTutorial";
        public const string SCHEDULE_RECURRING_TUTORIAL = "ScheduleRecurringTutorial";
        public const string CANCEL_TUTORIAL = "CancelTutorial";
        public const string CANCEL_RECURRING_TUTORIAL = "CancelRecurringTutorial";
        public const string SPAWN_NEXT_WAVE = "SpawnNextWave";
        public const string ENABLE = "Enable";
        public const string DISABLE = "Disable";

        public string Type;
        public float DelaySeconds;
        public string RecurAfterSignal;

        public string TutorialText;
        public string TutorialPosition;
        public string[] Highlights;

        public string Reference;
        
        public GameLevelScriptAction() { }

        public GameLevelScriptAction(string type) { Type = type; }

        /// <summary>
        /// For actions that name a target by its reference string.
        /// </summary>
        public GameLevelScriptAction(string type, string reference)
        {
            this.Type = type;
            this.Reference = reference;
        }

        /// <summary>
        /// For tutorial-style actions: the text, the highlighted items, an optional position and a
        /// delay in seconds.
        /// </summary>
        public GameLevelScriptAction(string type, float delaySeconds, string tutorialText, string[] highlights, string tutorialPosition=null)
        {
            this.Type = type;
            this.DelaySeconds = delaySeconds;
            this.TutorialText = tutorialText;
            this.TutorialPosition = tutorialPosition;
            this.Highlights = highlights;
        }
    }

    [Serializable]
    public class GameLevelScriptLine
    {
        public string Signal;
        public GameLevelScriptAction[] Actions;

        public GameLevelScriptLine() { }

        /// <summary>
        /// Because the parameter is params, the actions can be listed inline. A call with no
        /// actions gives an empty Actions array.
        /// </summary>
        public GameLevelScriptLine(string signal, params GameLevelScriptAction[] actions)
        {
            Signal = signal;
            Actions = actions;
        }
    }
}
