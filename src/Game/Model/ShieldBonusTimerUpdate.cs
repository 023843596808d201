/*
 * Pairs an id with a remaining bonus time as a float, both fixed by the constructor.
 */
namespace Arithmagic.Game.Model {
    public class ShieldBonusTimerUpdate {
        public readonly int Id;
        public readonly float BonusTimeRemaining;

        public ShieldBonusTimerUpdate(int id, float bonusTimeRemaining) {
            Id = id;
            BonusTimeRemaining = bonusTimeRemaining;
        }
    }
}
