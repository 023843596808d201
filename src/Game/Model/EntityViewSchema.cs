/*
 * Plain data holder for showing one entity: ids, status, reference, faction, shield presence and
 * visualizer, hit points and boss flag, with no behaviour.
 */
namespace Arithmagic.Game.Model
{
    public class EntityViewSchema
    {
        public int Id { get; set; }

        public int ShieldId { get; set; }

        public EntityStatus Status { get; set; }

        public string Reference { get; set; }

        public Arithmagic.Game.Common.EntityFaction Faction { get; set; }

        public bool HasShield { get; set; }

        public IShieldVisualizer ShieldVisualizer { get; set; }

        public int CurrentHP { get; set; }

        public int MaxHP { get; set; }

        public bool Boss { get; set; }
    }
}
