/*
 * Lets an enemy target some of the player's spells with a SpellEat action. GetAction copies the
 * spells from the game state, asks PickRandom for three of them, and returns an action carrying
 * their ids. The behaviour is eligible only while the player has at least one spell, and it
 * differs from SpellChangeBehaviour only in the action type it reports.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class SpellEatBehaviour : IEntityBehaviour
    {
        private const int NUM_BACKUPS = 2;

        private readonly int entityId;

        public SpellEatBehaviour(int entityId)
        {
            this.entityId = entityId;
        }

        public IEntityAction GetAction(GameState state)
        {
            return GenerateSpellEat(state.playerSpells);
        }

        public bool IsEligibleIn(GameState state)
        {
            // The enumerable is copied into a list only so it can be counted.
            return new List<ISpell>(state.playerSpells).Count > 0;
        }

        private IEntityAction GenerateSpellEat(IEnumerable<ISpell> targetSpells)
        {
            var spells = new List<ISpell>(targetSpells);
            // TargetIds here holds spell ids rather than entity ids, and Magnitude stays 0.
            var spellIds = new List<int>(spells.PickRandom(3).Map(spell => spell.Id));
            return new SpellEat(entityId, spellIds);
        }

        private class SpellEat : IEntityAction
        {
            public SpellEat(int entityId, IEnumerable<int> targetIds)
            {
                EntityId = entityId;
                TargetIds = new List<int>(targetIds);
            }

            public int EntityId { get; private set; }
            public EntityActionType ActionType { get { return EntityActionType.SpellEat; } }

            public List<int> TargetIds { get; private set; }

            public int Magnitude { get { return 0; } }
            public bool Critical { get { return false; } }
        }
    }
}
