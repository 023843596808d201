/*
 * Immutable result of a spell combination: the spell produced, which callers check for null, and
 * the spells that went into it.
 */
using System.Collections.Generic;
using Arithmagic.Game.Model;

namespace Arithmagic.Game.Common
{
    public class SpellCombination
    {
        public readonly ISpell NewSpell;
        public readonly IEnumerable<ISpell> OldSpells;
        public SpellCombination(ISpell newSpell, IEnumerable<ISpell> oldSpells)
        {
            NewSpell = newSpell;
            OldSpells = oldSpells;
        }
    }
}
