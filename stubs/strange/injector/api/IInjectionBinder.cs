// Stand-in for StrangeIoC's injection binder interfaces (written from the game's callers).
using System;

namespace strange.extensions.injector.api
{
    /// <summary>
    /// Stand-in hook for one injection: returns true and a value to use for a member (or
    /// constructor parameter) of the given type and name instead of asking the bindings.
    /// </summary>
    public delegate bool InjectionOverride(Type memberType, object name, out object value);

    /// <summary>
    /// Stand-in for StrangeIoC's IInjectionBinding: what one bound type resolves to.
    /// </summary>
    public interface IInjectionBinding
    {
        /// <summary>The bound (asked-for) type.</summary>
        Type key { get; }

        /// <summary>The binding name, null when unnamed.</summary>
        object name { get; }

        /// <summary>Resolves to new instances of T (or one shared one after ToSingleton).</summary>
        IInjectionBinding To<T>();

        IInjectionBinding To(Type type);

        /// <summary>Resolves to this very object; it is not injected.</summary>
        IInjectionBinding ToValue(object value);

        /// <summary>Resolves to one instance, built on first use.</summary>
        IInjectionBinding ToSingleton();

        /// <summary>Moves the binding to the given name, for [Inject(name)].</summary>
        IInjectionBinding ToName(object name);
    }

    /// <summary>
    /// Stand-in for StrangeIoC's IInjectionBinder: binds types and builds injected instances.
    /// </summary>
    public interface IInjectionBinder
    {
        /// <summary>Starts a binding of T, replacing any unnamed binding of T.</summary>
        IInjectionBinding Bind<T>();

        IInjectionBinding Bind(Type type);

        void Unbind<T>();

        void Unbind<T>(object name);

        void Unbind(Type type, object name = null);

        /// <summary>The binding of the type and name, or null.</summary>
        IInjectionBinding GetBinding<T>(object name = null);

        IInjectionBinding GetBinding(Type type, object name = null);

        /// <summary>Resolves a bound type; an unbound type throws an InjectionException.</summary>
        T GetInstance<T>();

        T GetInstance<T>(object name);

        object GetInstance(Type type, object name = null);

        /// <summary>Builds a new instance of a concrete type, bound or not, and injects it.</summary>
        object CreateInstance(Type type, InjectionOverride overrides = null);

        /// <summary>Fills the target's [Inject] members and returns the target.</summary>
        T InjectInto<T>(T target, InjectionOverride overrides = null);
    }

    /// <summary>
    /// Stand-in for StrangeIoC's ICrossContextInjectionBinder. The game binds nothing across
    /// contexts, so it is one context's injection binder.
    /// </summary>
    public interface ICrossContextInjectionBinder : IInjectionBinder
    {
    }
}
