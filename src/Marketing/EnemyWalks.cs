/*
 * Spawns a character from a prefab at a path's spawn point. On request it tweens the character to
 * the path's battle position with LeanTween and toggles its walking state around the move.
 */
using UnityEngine;
using Arithmagic.Game.View;

namespace Arithmagic.Marketing
{
    public class EnemyWalks : MonoBehaviour
    { 
        [SerializeField] private EntityCharacter characterPrefab;
        [SerializeField] private BattlePath path;
        [SerializeField] private float walkTime;
        private EntityCharacter character;

        private void Start()
        {
            Spawn();
        }

        private void Spawn()
        {
            character = Instantiate(characterPrefab);
            path.PlaceAtSpawnPosition(character.transform);
        }

        public void Move()
        {
            // A missing or destroyed character is created again; an existing one is sent back to
            // its local origin before it walks again.
            if (character) {
                ResetPosition();
            } else {
                Spawn();
            }
            character.BeginWalking();
            // When the tween finishes, the path places the character at the battle position and
            // the walking state ends.
            LeanTween.move(this.character.gameObject, path.BattlePosition, walkTime).setOnComplete(() => {
                path.PlaceAtBattlePosition(this.character.transform, true);
                character.EndWalking();
            });
        }

        public void ResetPosition()
        {
            // Uses local position zero, not the path's spawn position that Spawn uses.
            character.transform.localPosition = Vector2.zero;
        }
    }
}
