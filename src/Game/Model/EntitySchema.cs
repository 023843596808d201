/*
 * Describes one entity before it exists and produces both its view description and the runtime
 * Entity. The first shield is created lazily and cached, so GetViewSchema and BuildEntity see the
 * same shield instance and the same shield id.
 */
using Arithmagic.Game.Common;

namespace Arithmagic.Game.Model
{
    public class EntitySchema
    {
        public readonly int Id;
        public readonly string Reference;
        public readonly string ViewReference;
        public readonly EntityFaction Faction;
        public readonly IShieldGenerator ShieldGenerator;
        public readonly HitPoints HP;
        public readonly IEntityAI AI;
        public readonly bool Boss;

        /// <summary>
        /// Stays null until FirstShield is read while a generator is present.
        /// </summary>
        IShield firstShield;

        public EntitySchema(int id, string reference, string viewReference, EntityFaction faction, IShieldGenerator shieldGenerator,
            HitPoints hp, IEntityAI ai, bool boss)
        {
            Id = id;
            Reference = reference;
            ViewReference = viewReference;
            Faction = faction;
            ShieldGenerator = shieldGenerator;
            HP = hp;
            AI = ai;
            Boss = boss;
        }

        public IShield FirstShield
        {
            get
            {
                // Without a generator this stays null, and the view schema then reports ShieldId
                // -1 and a NullShieldVisualizer.
                if (firstShield == null && ShieldGenerator != null)
                {
                    firstShield = ShieldGenerator.Create();
                }

                return firstShield;
            }
        }

        public EntityViewSchema GetViewSchema() {
            return new EntityViewSchema() {
                Id = Id,
                ShieldId = FirstShield == null ? -1 : FirstShield.Id,
                Faction = Faction,
                Reference = ViewReference,
                HasShield = ShieldGenerator != null,
                ShieldVisualizer = FirstShield == null ? new NullShieldVisualizer() : FirstShield.Visualizer,
                CurrentHP = HP.Current,
                MaxHP = HP.Max,
                Boss = Boss
            };
        }

        public IEntity BuildEntity() {
            // The entity receives the cached first shield, so it matches what GetViewSchema
            // reported.
            var entityShield = new EntityShield(Id, FirstShield, ShieldGenerator);
            return new Entity(Reference, Id, Faction, HP, entityShield, AI);
        }
    }
}
