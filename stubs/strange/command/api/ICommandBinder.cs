// Stand-in for StrangeIoC's command binder interfaces (written from the game's callers).
using System;

namespace strange.extensions.command.api
{
    /// <summary>
    /// Stand-in for StrangeIoC's ICommandBinding: the commands one signal runs.
    /// </summary>
    public interface ICommandBinding
    {
        /// <summary>Adds a command; commands run in the order they were added.</summary>
        ICommandBinding To<T>();

        ICommandBinding To(Type commandType);

        /// <summary>Each command starts only when the one before has finished; a failure stops the rest.</summary>
        ICommandBinding InSequence();

        /// <summary>The binding is removed after its first dispatch.</summary>
        ICommandBinding Once();
    }

    /// <summary>
    /// Stand-in for StrangeIoC's ICommandBinder: binds signals to the commands they run.
    /// </summary>
    public interface ICommandBinder
    {
        /// <summary>Binds the signal type; binding it again returns the same binding.</summary>
        ICommandBinding Bind<T>();

        ICommandBinding Bind(Type signalType);

        void Unbind<T>();

        void Unbind(Type signalType);
    }
}
