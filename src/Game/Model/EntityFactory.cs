/*
 * Builds the entity schemas used in a fight: enemies come from stored enemy data, the player from
 * settings and owned attributes. Both methods draw ids from one counter, so within one factory
 * instance enemy and player ids do not repeat. Enemy health, shields and behaviour all take the
 * injected random generator, so one source drives every roll for an enemy.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Common;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class EntityFactory : IEntityFactory
    {
        /// <summary>
        /// Next id to hand out. It starts at 1 and is post-incremented, so the first entity made
        /// gets 1 and the next gets 2, whether enemy or player.
        /// </summary>
        private int lastEntityId = 1;

        [Inject]
        public IEnemyDataStore enemyDataStore { get; set; }

        [Inject]
        public IPlayerOwnedDataStore playerOwnedData { get; set; }

        [Inject]
        public IRandomValueGenerator randomValueGenerator { get; set; }

        [Inject]
        public IPlayerSettingDataStore settingsData { get; set; }

        public EntitySchema GenerateEnemy(string reference = null)
        {
            var shieldVariation = 1;
            // A null or empty reference means any enemy, so the store picks a random reference
            // instead.
            reference = string.IsNullOrEmpty(reference) ? enemyDataStore.GetRandomReference() : reference;
            var enemy = enemyDataStore.Get(reference, shieldVariation);
            var id = lastEntityId++;
            var healthPoints = HitPointFactory.Create(enemy.MaxHealth.Getter(randomValueGenerator));
            // Cap on how many spells a stacking shield can queue, read from settings with 4 as the
            // fallback.
            var maxSpells = settingsData.GetInt(SettingKey.MaxSpellsInStackingShield, 4);
            var shieldGenerator = ShieldGeneratorFactory.Create(maxSpells, enemy.ShieldConfiguration,
                randomValueGenerator);
            var entityAI = EntityAIFactory.Create(randomValueGenerator, enemy.BehaviourConfiguration, id);
            return new EntitySchema(id, enemy.Reference, enemy.ViewReference, EntityFaction.Enemy, shieldGenerator,
                healthPoints, entityAI, enemy.Boss);
        }

        public EntitySchema GeneratePlayer()
        {
            var id = lastEntityId++;
            var numShields = 1;
            // On Relax the player keeps the single hit point set above. On any other difficulty
            // hit points equal the quantity of the owned Health attribute, which is created if
            // missing.
            if (settingsData.GetEnum<GameDifficulty>(SettingKey.GameDifficulty) != GameDifficulty.Relax)
            {
                numShields = playerOwnedData.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.Health).Quantity;
            }

            return new EntitySchema(id, "Player", "Player", EntityFaction.Player, null,
                new HitPoints(numShields, numShields), new EntityAI(), false);
        }
    }
}
