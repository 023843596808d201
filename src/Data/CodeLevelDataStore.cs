/*
 * Defines a base for difficulty-specific level data sets, whose subclasses fill the public arrays
 * by calling the protected factory helpers. Level and encounter references are built from the
 * difficulty plus a running counter, so the order of CreateLevel and CreateEncounter calls fixes
 * each reference and each level's order value. The script helpers wrap a command name and its
 * arguments into a GameLevelScriptAction.
 */
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public abstract class CodeLevelDataStore
    {
        /// <summary>
        /// Declared here but never assigned in this class.
        /// </summary>
        public GameLevel[] levels;
        public Encounter[] encounters;
        public ManaPool[] manaPools;

        private readonly GameDifficulty difficulty;

        /// <summary>
        /// Both counters start at 1 and only go up, so the first level of a Normal store gets
        /// reference "Normal_Level_1" and order 1.
        /// </summary>
        private int levelOrder = 1;
        private int encounterOrder = 1;

        public CodeLevelDataStore(GameDifficulty difficulty)
        {
            this.difficulty = difficulty;
        }

        protected GameLevelScriptAction ShowTutorial(float delay, string text, string[] highlights = null, string position = null)
        {
            // A null highlights argument becomes an empty array.
            return new GameLevelScriptAction("ShowTutorial", delay, text, highlights ?? new string[0], position);
        }

        protected GameLevelScriptAction SpawnNextWave()
        {
            return new GameLevelScriptAction("SpawnNextWave");
        }

        protected GameLevelScriptAction SetManaPool(ManaPool pool)
        {
            return new GameLevelScriptAction("SetManaPool", pool.Reference);
        }

        protected GameLevelScriptAction Disable(string mode)
        {
            return new GameLevelScriptAction("Disable", mode);
        }

        protected GameLevelScriptAction Enable(string mode)
        {
            return new GameLevelScriptAction("Enable", mode);
        }

        protected GameLevelScriptAction CancelTutorial()
        {
            return new GameLevelScriptAction("CancelTutorial");
        }

        protected string TutText(string text, params string[] highlights)
        {
            var newHighlights = new string[highlights.Length];

            for (int i = 0; i < highlights.Length; i++)
            {
                // Each highlight is passed through Color with a fixed hex colour string before it
                // is put into the text.
                newHighlights[i] = highlights[i].Color("#FF0053FF");
            }

            // The cast makes string.Format take the array as its argument list rather than as one
            // object, so {0}, {1} and so on pick the matching highlight; a placeholder with no
            // matching highlight makes string.Format throw.
            return string.Format(text, (object[])newHighlights);
        }

        protected GameLevel CreateLevel(string encounter)
        {
            // C# evaluates arguments left to right, so CreateLevelReference reads levelOrder
            // before the post-increment; reference and order both use the same number, e.g.
            // "Hard_Level_3" with order 3, and the counter then becomes 4.
            return new GameLevel(CreateLevelReference(), levelOrder++, encounter, difficulty);
        }

        protected Encounter CreateEncounter(params EncounterWave[] waves)
        {
            return new Encounter(CreateEncounterReference(), waves);
        }

        protected GameLevel CreateLevel(string[] encounters, string[] spellCastModes, bool autoSpawn, params GameLevelScriptLine[] script)
        {
            return new GameLevel(CreateLevelReference(), levelOrder++, encounters, spellCastModes, autoSpawn, difficulty, script);
        }

        private string CreateLevelReference()
        {
            return difficulty.ToString() + "_Level_" + levelOrder;
        }

        private string CreateEncounterReference()
        {
            // The encounter counter advances here, inside the reference builder, unlike the level
            // counter.
            return difficulty.ToString() + "_Encounter_" + encounterOrder++;
        }
    }

}
