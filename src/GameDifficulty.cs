/*
 * The two game difficulties a player can choose: relax or challenge.
 */
namespace Arithmagic
{
    public enum GameDifficulty
    {
        Relax,
        Challenge
    }
}
