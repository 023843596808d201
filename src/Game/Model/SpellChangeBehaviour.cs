/*
 * Lets an enemy target some of the player's spells with a SpellChange action. GetAction copies the
 * spells from the game state, asks PickRandom for three of them, and returns an action carrying
 * their ids. The behaviour is eligible only while the player has at least one spell.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class SpellChangeBehaviour : IEntityBehaviour
    {
        private const int NUM_BACKUPS = 2;

        private readonly int entityId;

        public SpellChangeBehaviour(int entityId)
        {
            this.entityId = entityId;
        }

        public IEntityAction GetAction(GameState state)
        {
            return GenerateSpellChange(state.playerSpells);
        }

        public bool IsEligibleIn(GameState state)
        {
            // The enumerable is copied into a list only so it can be counted.
            return new List<ISpell>(state.playerSpells).Count > 0;
        }

        private IEntityAction GenerateSpellChange(IEnumerable<ISpell> targetSpells)
        {
            var spells = new List<ISpell>(targetSpells);
            // TargetIds here holds spell ids rather than entity ids.
            var spellIds = new List<int>(spells.PickRandom(3).Map(spell => spell.Id));
            return new SpellChange(entityId, spellIds);
        }

        private class SpellChange : IEntityAction
        {
            public SpellChange(int entityId, IEnumerable<int> targetIds)
            {
                EntityId = entityId;
                TargetIds = new List<int>(targetIds);
            }

            public int EntityId { get; private set; }
            public EntityActionType ActionType { get { return EntityActionType.SpellChange; } }

            public List<int> TargetIds { get; private set; }

            /// <summary>
            /// Magnitude is 0 and Critical is false; the action is defined only by its type and its
            /// spell ids.
            /// </summary>
            public int Magnitude { get { return 0; } }
            public bool Critical { get { return false; } }
        }
    }
}
