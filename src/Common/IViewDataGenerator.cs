/*
 * Builds view-layer data for levels, achievements, ownable items and difficulty choice; the
 * overload of Generate that runs is chosen by whether it gets one ownable or a sequence.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Arithmagic.WorldMap;
using Arithmagic.View;

namespace Arithmagic.Common
{ 
    public interface IViewDataGenerator
    {
        IEnumerable<LevelViewData> GenerateLevelViewData();
        IEnumerable<AchievementViewData> Generate(IEnumerable<Achievement> achievements);
        IEnumerable<OwnableViewData> Generate(IEnumerable<Ownable> ownables);
        OwnableViewData Generate(Ownable ownable);
        DifficultyViewData GenerateDifficultyViewData();
    }
}
