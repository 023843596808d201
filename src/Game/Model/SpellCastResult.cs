/*
 * Bundles what casting a spell produced: the shield's visualizer, the shield update and the status
 * effects added. The fields are read-only, but the effect sequence is stored as given, not copied.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class SpellCastResult
    {
        public readonly IShieldVisualizer ShieldVisualizer;
        public readonly ShieldUpdate ShieldUpdate;
        public readonly IEnumerable<StatusUpdate> AddedStatusEffects;

        public SpellCastResult(IShieldVisualizer shieldVisualizer, ShieldUpdate shieldUpdate, IEnumerable<StatusUpdate> addedStatusEffects)
        {
            ShieldVisualizer = shieldVisualizer;
            ShieldUpdate = shieldUpdate;
            AddedStatusEffects = addedStatusEffects;
        }
    }
}
