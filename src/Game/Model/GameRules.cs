/*
 * Tracks which named rules are switched off. A rule counts as enabled unless its name is in the
 * disabled set, so an unknown name starts enabled. Toggling a rule to the state it already has
 * changes nothing.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class GameRules : IGameRules
    {
        public const string SpellFlip = "SpellFlip";
        public const string SpellCast = "SpellCast";
        public const string SpellCombination = "SpellCombination";

        /// <summary>
        /// Holds only the disabled rule names. An empty set means every rule is on.
        /// </summary>
        private HashSet<string> disabled;

        public GameRules()
        {
            disabled = new HashSet<string>();
        }

        public bool IsEnabled(string rule)
        {
            return !IsDisabled(rule);
        }

        public bool IsDisabled(string rule)
        {
            return disabled.Contains(rule);
        }

        public void Toggle(string rule, bool on)
        {
            if (on)
                disabled.Remove(rule);
            else
                disabled.Add(rule);
        }
    }
}
