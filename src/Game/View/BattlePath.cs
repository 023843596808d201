/*
 * One battle lane running from a spawn transform to a battle transform, with its own pair of
 * sorting layers and a facing sign. Spawn-point occupancy is tracked through the remembered
 * spawnPointChild. Battle-position occupancy comes from the battle transform's live child count.
 * An entity is parented to the spawn point first; moving it to the battle position frees the spawn
 * slot.
 */
using UnityEngine;

namespace Arithmagic.Game.View {
    public class BattlePath : MonoBehaviour {
        [SerializeField]
        private int xScaleMultiplier;
        [SerializeField]
        private Transform spawnPosition;
        [SerializeField]
        private Transform battlePosition;
        [SerializeField]
        private BattleLayer battleLayer;

        private Transform spawnPointChild;

        public int SpriteLayerId {
            // The layer name is the prefix plus the enum member name, so Layer2 looks up
            // "BattleSprite" + "Layer2"; project sorting layers must use these exact names.
            get { return SortingLayer.NameToID("BattleSprite" + battleLayer.ToString()); }
        }
        public int UILayerId {
            get { return SortingLayer.NameToID("BattleUI" + battleLayer.ToString()); }
        }

        public bool SpawnPointAvailable {
            get {
                // Unity's overloaded == also treats a destroyed Transform as null, so destroying
                // the child frees the slot too.
                return spawnPointChild == null;
            }
        }

        public bool BattlePositionAvailable {
            get {
                // Counts every child, so any object parented here, not only entities, marks the
                // position as taken.
                return battlePosition.childCount == 0;
            }
        }

        public Vector3 BattlePosition {
            get {
                return this.battlePosition.position;
            }
        }

        public int XScaleMultiplier {
            get { return this.xScaleMultiplier; }
        }

        public void PlaceAtSpawnPosition(Transform spawnPointChild) {
            this.spawnPointChild = spawnPointChild;
            // worldPositionStays is false, so the child keeps its local offset under the spawn
            // transform and snaps to it.
            this.spawnPointChild.SetParent(spawnPosition, false);
        }

        public void PlaceAtBattlePosition(Transform child, bool worldPositionStays = true) {
            // Clears the spawn slot whatever child is passed, even one that was never at the spawn
            // point.
            this.spawnPointChild = null;
            child.SetParent(battlePosition, worldPositionStays);
        }

        void OnDrawGizmos() {
            if (spawnPosition && battlePosition) {
                // Red marks lanes with a negative x multiplier and blue all others, so mirrored
                // lanes stand out in the editor.
                Gizmos.color = xScaleMultiplier < 0 ? Color.red : Color.blue;
                Gizmos.DrawLine(spawnPosition.position, battlePosition.position);
            }
        }

        public enum BattleLayer {
            Layer0,
            Layer1,
            Layer2,
            Layer3
        }
    }
}
