// Stand-in for StrangeIoC's ContextView (written from the game's callers).
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's ContextView: the scene root component whose Awake (in a
    /// subclass) makes the scene's context. Views under it register with that context. When it
    /// is destroyed, its context is taken out of use.
    /// </summary>
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            MVCSContext.RemoveContextsOf(this);
        }
    }
}
