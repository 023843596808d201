// Stand-in for StrangeIoC's signal interface (written from the game's callers).
using System;

namespace strange.extensions.signal.api
{
    /// <summary>
    /// Stand-in for StrangeIoC's IBaseSignal: what the command binder needs of any signal, the
    /// types of its values and a listener that receives them untyped.
    /// </summary>
    public interface IBaseSignal
    {
        /// <summary>The signal's value types, in Dispatch order.</summary>
        Type[] GetTypes();

        /// <summary>Adds a listener called after the typed listeners, with the signal and its values.</summary>
        void AddBaseListener(Action<IBaseSignal, object[]> listener);

        void RemoveBaseListener(Action<IBaseSignal, object[]> listener);
    }
}
