// Stand-in for StrangeIoC's injection exception (written from the game's callers).
using System;

namespace strange.extensions.injector
{
    /// <summary>
    /// Stand-in for StrangeIoC's InjectionException: thrown when a type cannot be bound, built or
    /// resolved (for example an unbound interface).
    /// </summary>
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }

        public InjectionException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
