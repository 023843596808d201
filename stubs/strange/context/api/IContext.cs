// Stand-in for StrangeIoC's context interfaces and keys (written from the game's callers).
using System;

namespace strange.extensions.context.api
{
    /// <summary>
    /// Stand-in for StrangeIoC's IContext: one scene's bindings, started from its context view.
    /// </summary>
    public interface IContext
    {
        /// <summary>Maps the bindings if that has not happened yet; the constructor does it unless told not to.</summary>
        IContext Start();

        /// <summary>Takes the context out of use (its context view is gone).</summary>
        void OnRemove();

        /// <summary>The MonoBehaviour the context was made with.</summary>
        object GetContextView();
    }

    /// <summary>
    /// Stand-in for StrangeIoC's ContextKeys: binding names the context uses.
    /// [Inject(ContextKeys.CONTEXT_VIEW)] GameObject gets the context view's GameObject.
    /// </summary>
    public enum ContextKeys
    {
        CONTEXT_VIEW
    }

    /// <summary>
    /// Stand-in for StrangeIoC's ContextStartupFlags. AUTOMATIC maps the bindings in the
    /// constructor; MANUAL_MAPPING leaves it to a call of Start(). MANUAL_LAUNCH changes nothing
    /// here (there is no launch step).
    /// </summary>
    [Flags]
    public enum ContextStartupFlags
    {
        AUTOMATIC = 0,
        MANUAL_MAPPING = 1,
        MANUAL_LAUNCH = 2
    }
}
