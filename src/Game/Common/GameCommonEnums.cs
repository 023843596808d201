/*
 * Enumerates entity factions, the ways a spell can be used, and the reasons a spell is consumed or
 * replaced.
 */
namespace Arithmagic.Game.Common
{
    public enum EntityFaction
    {
        Player,
        Enemy
    }

    public enum SpellCastMode
    {
        Cast,
        Garbage,
        Flip,
        Combine
    }

    public enum SpellConsumeReason
    {
        Cast,
        Combined,
        Garbaged,
        SpellEater
    }

    public enum SpellReplaceReason
    {
        Flipped,
        Combined,
        SpellChanged
    }
}
