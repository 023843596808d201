/*
 * Contracts for shields, the shield generator, and the visualizer that turns a value into a
 * display string, a view type and tokens. A shield takes spell hits one at a time and can be
 * flushed; it reports whether it is broken now or would break on flush.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public interface IShield
    {
        IShieldVisualizer Visualizer { get; }
        bool Full { get; }
        int Id { get; }

        bool IsBroken();
        bool WouldBreakOnFlush();
        bool PerfectlyBrokenOnFirstTry();
        ShieldHitResult Hit(ISpell spell);
        void FlushHits();
    }

    public interface IShieldGenerator
    {
        IShield Create();
        IShield CreateFixed(int newStackingShieldValue);
        bool HasMoreShields();
    }

    public interface IShieldVisualizer
    {
        string Display { get; }
        int Value { get; }
        ShieldType ViewType { get; }
        List<ShieldVisualToken> Tokens { get; }
    }

    public interface IShieldVisualizerFactory
    {
        IShieldVisualizer Create(int value);
    }
}
