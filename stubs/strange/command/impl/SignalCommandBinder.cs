// Stand-in for StrangeIoC's signal command binder (written from the game's callers).
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector;
using strange.extensions.injector.api;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's SignalCommandBinder. Bind&lt;TSignal&gt;() uses the signal's
    /// instance from the injection binder (binding it as a singleton first if it is unbound), so
    /// everything that injects the signal dispatches the one that runs the commands. On each
    /// dispatch every command is built, injected (the dispatched values by their declared type,
    /// the signal's own System.Type into a member of type Type, the rest from the injection
    /// binder), given the binders and executed, in the order bound.
    /// </summary>
    public class SignalCommandBinder : ICommandBinder
    {
        private readonly Dictionary<Type, SignalCommandBinding> bindings = new Dictionary<Type, SignalCommandBinding>();

        [Inject]
        public ICrossContextInjectionBinder injectionBinder { get; set; }

        public ICommandBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public ICommandBinding Bind(Type signalType)
        {
            if (signalType == null || !typeof(IBaseSignal).IsAssignableFrom(signalType))
            {
                throw new InjectionException("Cannot bind commands to " + (signalType == null ? "null" : signalType.FullName) + ": it is not a signal.");
            }
            if (injectionBinder.GetBinding(signalType) == null)
            {
                injectionBinder.Bind(signalType).ToSingleton();
            }
            var signal = (IBaseSignal)injectionBinder.GetInstance(signalType);
            SignalCommandBinding binding;
            if (!bindings.TryGetValue(signalType, out binding))
            {
                binding = new SignalCommandBinding(this, signalType);
                bindings[signalType] = binding;
            }
            // The signal may have been rebound to another instance since the last Bind.
            binding.Attach(signal);
            return binding;
        }

        public void Unbind<T>()
        {
            Unbind(typeof(T));
        }

        public void Unbind(Type signalType)
        {
            SignalCommandBinding binding;
            if (bindings.TryGetValue(signalType, out binding))
            {
                bindings.Remove(signalType);
                binding.Attach(null);
            }
        }

        internal void Run(SignalCommandBinding binding, IBaseSignal signal, object[] values)
        {
            if (binding.once)
            {
                Unbind(binding.signalType);
            }
            Type[] valueTypes = signal.GetTypes();
            Type signalType = signal.GetType();
            InjectionOverride overrides = (Type memberType, object name, out object value) =>
            {
                value = null;
                if (name != null)
                {
                    return false;
                }
                int found = -1;
                for (int i = 0; i < valueTypes.Length; i++)
                {
                    if (valueTypes[i] != memberType)
                    {
                        continue;
                    }
                    if (found >= 0)
                    {
                        throw new InjectionException(signalType.FullName + " dispatches more than one " + memberType.FullName + ", so a command cannot inject it by type.");
                    }
                    found = i;
                }
                if (found >= 0)
                {
                    value = values[found];
                    return true;
                }
                if (memberType == typeof(Type))
                {
                    value = signalType;
                    return true;
                }
                return false;
            };
            RunFrom(binding.commands.ToArray(), 0, binding.sequence, overrides);
        }

        private void RunFrom(Type[] commands, int index, bool sequence, InjectionOverride overrides)
        {
            for (int i = index; i < commands.Length; i++)
            {
                var command = (Command)injectionBinder.CreateInstance(commands[i], overrides);
                command.injectionBinder = injectionBinder;
                command.commandBinder = this;
                command.Execute();
                if (!sequence)
                {
                    continue;
                }
                if (command.failed)
                {
                    return;
                }
                if (command.retain)
                {
                    int next = i + 1;
                    command.finished = finished =>
                    {
                        if (!finished.failed)
                        {
                            RunFrom(commands, next, sequence, overrides);
                        }
                    };
                    return;
                }
            }
        }
    }

    /// <summary>Stand-in for StrangeIoC's command binding of one signal type.</summary>
    public class SignalCommandBinding : ICommandBinding
    {
        private readonly Action<IBaseSignal, object[]> listener;
        private IBaseSignal signal;

        internal SignalCommandBinding(SignalCommandBinder binder, Type signalType)
        {
            this.signalType = signalType;
            listener = (dispatched, values) => binder.Run(this, dispatched, values);
        }

        public Type signalType { get; private set; }

        internal readonly List<Type> commands = new List<Type>();

        internal bool sequence;

        internal bool once;

        public ICommandBinding To<T>()
        {
            return To(typeof(T));
        }

        public ICommandBinding To(Type commandType)
        {
            if (commandType == null || !typeof(Command).IsAssignableFrom(commandType))
            {
                throw new InjectionException("Cannot bind " + signalType.FullName + " to " + (commandType == null ? "null" : commandType.FullName) + ": it is not a Command.");
            }
            commands.Add(commandType);
            return this;
        }

        public ICommandBinding InSequence()
        {
            sequence = true;
            return this;
        }

        public ICommandBinding Once()
        {
            once = true;
            return this;
        }

        /// <summary>Listens to the given signal instance instead of the previous one (null: none).</summary>
        internal void Attach(IBaseSignal newSignal)
        {
            if (ReferenceEquals(signal, newSignal))
            {
                return;
            }
            if (signal != null)
            {
                signal.RemoveBaseListener(listener);
            }
            signal = newSignal;
            if (signal != null)
            {
                signal.AddBaseListener(listener);
            }
        }
    }
}
