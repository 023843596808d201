// Stand-in for StrangeIoC's mediation binder interfaces (written from the game's callers).
using System;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    /// <summary>
    /// Stand-in for StrangeIoC's IMediationBinding: the mediators of one view type.
    /// </summary>
    public interface IMediationBinding
    {
        /// <summary>Adds a mediator type; a view may have more than one.</summary>
        IMediationBinding To<T>();

        IMediationBinding To(Type mediatorType);
    }

    /// <summary>
    /// Stand-in for StrangeIoC's IMediationBinder: binds view types to mediator types and
    /// mediates the views that register with the context.
    /// </summary>
    public interface IMediationBinder
    {
        /// <summary>Binds the view type; binding it again returns the same binding.</summary>
        IMediationBinding Bind<T>();

        IMediationBinding Bind(Type viewType);

        void Unbind<T>();

        void Unbind(Type viewType);

        /// <summary>
        /// Adds the mediators bound to the view's type (or its nearest bound base type) to the
        /// view's GameObject, injects them with the view and the context's bindings, then calls
        /// PreRegister and OnRegister.
        /// </summary>
        void Mediate(MonoBehaviour view);

        /// <summary>Calls OnRemove on the view's mediators.</summary>
        void Unmediate(MonoBehaviour view);
    }
}
