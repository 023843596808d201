/*
 * Named battle zones: a forest, two dungeons, a swamp, a town and a castle.
 */
namespace Arithmagic
{
    public enum BattleZoneName
    {
        Forest1,
        Dungeon1,
        Dungeon2,
        Swamp,
        Town,
        Castle
    }
}
