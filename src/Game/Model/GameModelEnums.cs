/*
 * Enumerates entity action types, statuses, shield outcomes, shield kinds and the token kinds used
 * to draw a shield.
 */
namespace Arithmagic.Game.Model
{
    public enum EntityActionType
    {
        Attack,
        SpellEat,
        Protect,
        SpellChange
    }

    public enum EntityStatus
    {
        Stunned,
        Protected
    }

    /// <summary>
    /// Separates perfect breaks from imperfect ones, and new shields from remainder shields.
    /// </summary>
    public enum ShieldStatus
    {
        NotBroken,
        Unchanged,
        NewShield,
        NewRemainderShield,
        ImperfectlyBroken,
        PerfectlyBroken
    }

    public enum ShieldType
    {
        Null,
        Stacking,
        StackingEquation,
        Equation
    }

    public enum ShieldVisualTokenType
    {
        Numeric,
        Parentheses,
        VariableNumeric,
        VariableOperator,
        Operator
    }
}
