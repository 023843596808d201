/*
 * Describes one entity's shield state as a list of sub-shields plus the id of the current shield
 * and the id that becomes current next. CurrentShield is not stored; each read searches SubUpdates
 * for the entry whose id matches currentShieldId. NoNewShields is just the inverse of the private
 * NewShields flag.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model {
    public class ShieldUpdate {
        private readonly bool NewShields;
        public readonly int EntityId;
        public readonly List<SubShield> SubUpdates;
        /// <summary>
        /// List.Find returns null when no sub-shield has the current id, so callers must handle a
        /// null CurrentShield; a null SubUpdates list throws instead.
        /// </summary>
        public SubShield CurrentShield {
            get {
                return this.SubUpdates.Find(
                    (SubShield sub) => {
                        return sub.shieldId == currentShieldId;
                    });
            }
        }
        private readonly int currentShieldId;
        public int NextCurrentShieldId {
            get { return nextCurrentShieldId; }
        }
        private readonly int nextCurrentShieldId;
        public bool NoNewShields { get { return !NewShields; } }

        public ShieldUpdate(int entityId, int currentShieldId, int nextCurrentShieldId, List<SubShield> subUpdates, bool newShields) {
            this.EntityId = entityId;
            this.currentShieldId = currentShieldId;
            this.nextCurrentShieldId = nextCurrentShieldId;
            // The list is kept by reference, so later changes to the caller's list show up in
            // SubUpdates and CurrentShield.
            this.SubUpdates = subUpdates;
            this.NewShields = newShields;
        }

        /// <summary>
        /// One entry per shield, holding its id, status and the visualizer that draws it.
        /// </summary>
        public class SubShield {
            public readonly int shieldId;
            public readonly ShieldStatus status;
            public readonly IShieldVisualizer visualizer;

            public SubShield(int id, ShieldStatus status, IShieldVisualizer visualizer) {
                shieldId = id;
                this.status = status;
                this.visualizer = visualizer;
            }
        }
    }
}
