/*
 * Keeps the stack of shields on one entity, with the front of the list as the active shield. Hit
 * passes a spell to the active shield; if the hit leaves a nonzero remainder, the generator makes
 * a fixed shield holding it, which is appended at the back. FlushSpells acts only once the active
 * shield is full or would break. A broken shield is graded, may be followed by a newly generated
 * shield, and is removed. Both methods report the outcome as a ShieldUpdate: entity id, source and
 * destination shield ids, per-shield statuses and whether a shield remains.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class EntityShield
    {
        private readonly int entityId;
        private readonly IShieldGenerator shieldGenerator;
        /// <summary>
        /// New shields always go to the back, so the order of this list is the order in which
        /// shields become active; it starts with firstShield even when that is null.
        /// </summary>
        private readonly List<IShield> shields;

        public EntityShield(int entityId, IShield firstShield, IShieldGenerator shieldGenerator)
        {
            this.entityId = entityId;
            this.shieldGenerator = shieldGenerator;
            shields = new List<IShield> { firstShield };
        }

        public IShieldVisualizer ShieldVisualizer
        {
            get
            {
                // Once the last shield is removed the list is empty, and an entity built with no
                // shield (the player) holds a null one; a null visualizer stands in for both.
                if (shields.Count == 0 || CurrentShield == null)
                {
                    return new NullShieldVisualizer();
                }

                return CurrentShield.Visualizer;
            }
        }

        private IShield CurrentShield => shields.First();

        public ShieldUpdate FlushSpells()
        {
            var currentShield = CurrentShield;
            if (currentShield == null)
            {
                return null;
            }

            // Returning null tells the caller there is nothing to report, so a partly filled
            // shield keeps waiting for more spells.
            if (!currentShield.WouldBreakOnFlush() && !currentShield.Full)
            {
                return null;
            }

            currentShield.FlushHits();

            var shieldStatus = ShieldStatus.NotBroken;
            var subShields = new List<ShieldUpdate.SubShield>();
            int destinationShieldId = currentShield.Id;

            if (currentShield.IsBroken())
            {
                // The count is read before any replacement is added or the broken shield removed,
                // so a perfect break needs a correct first-try break with no other shield queued
                // behind it.
                if (currentShield.PerfectlyBrokenOnFirstTry() && shields.Count == 1)
                {
                    shieldStatus = ShieldStatus.PerfectlyBroken;
                }
                else
                {
                    shieldStatus = ShieldStatus.ImperfectlyBroken;
                }

                // The replacement is appended before the broken shield is removed. If shields were
                // queued, the next queued shield becomes the destination; otherwise the new shield
                // does.
                if (shieldGenerator.HasMoreShields())
                {
                    var newShield = shieldGenerator.Create();
                    shields.Add(newShield);
                    subShields.Add(new ShieldUpdate.SubShield(newShield.Id, ShieldStatus.NewShield, newShield.Visualizer));
                }

                shields.Remove(currentShield);
                // With no shield left, -1 marks that there is no destination shield.
                destinationShieldId = shields.Count > 0 ? shields.First().Id : -1;
            }

            // The flushed shield's own entry always comes last, after any new-shield entry. Its
            // status stays NotBroken when the shield was full but not broken.
            subShields.Add(new ShieldUpdate.SubShield(currentShield.Id, shieldStatus, currentShield.Visualizer));

            return new ShieldUpdate(entityId, currentShield.Id, destinationShieldId, subShields, shields.Count > 0);
        }

        public ShieldUpdate Hit(ISpell spell)
        {
            var hitResult = CurrentShield.Hit(spell);
            var subShields = new List<ShieldUpdate.SubShield>();

            // A zero remainder means no stacking shield.
            if (hitResult.newStackingShieldValue != 0)
            {
                var newStackingShield = shieldGenerator.CreateFixed(hitResult.newStackingShieldValue);
                shields.Add(newStackingShield);
                subShields.Add(new ShieldUpdate.SubShield(newStackingShield.Id, ShieldStatus.NewRemainderShield, newStackingShield.Visualizer));
            }

            subShields.Add(new ShieldUpdate.SubShield(CurrentShield.Id, ShieldStatus.Unchanged, CurrentShield.Visualizer));

            // Two entries exist only when a remainder shield was added, so the last flag is true
            // exactly in that case.
            return new ShieldUpdate(entityId, CurrentShield.Id, CurrentShield.Id, subShields, subShields.Count > 1);
        }
    }
}
