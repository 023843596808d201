/*
 * Result of flushing a spell, holding an optional health update, shield update and entity action.
 */
namespace Arithmagic.Game.Model {
    public class FlushSpellResult {
        public readonly HealthUpdate healthUpdate;
        public readonly ShieldUpdate shieldUpdate;
        public readonly IEntityAction entityAction;

        /// <summary>
        /// This constructor sets all three fields to null, so readers must null-check each field
        /// before use.
        /// </summary>
        public FlushSpellResult() : this(null, null, null) { }

        public FlushSpellResult(HealthUpdate healthUpdate, ShieldUpdate shieldUpdate, 
                                IEntityAction entityAction) {

            this.healthUpdate = healthUpdate;
            this.shieldUpdate = shieldUpdate;
            this.entityAction = entityAction;
        }
    }
}
