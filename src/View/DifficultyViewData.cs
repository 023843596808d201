/*
 * Holds the selected difficulty as an index into Options, plus the option labels; the fields are
 * readonly, but the list is shared, not copied.
 */
using System.Collections.Generic;

namespace Arithmagic.View
{
    public partial class DifficultyViewData
    {
        public readonly int CurrentlySelected;
        public readonly List<string> Options;

        public DifficultyViewData(int currentlySelected, List<string> options)
        {
            CurrentlySelected = currentlySelected;
            Options = options;
        }
    }
}
