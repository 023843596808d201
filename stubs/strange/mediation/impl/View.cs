// Stand-in for StrangeIoC's View (written from the game's callers).
using System;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's View: registers with its context in Awake, or in Start when no
    /// context could take it in Awake. The context is the one whose context view is on this
    /// object or a parent, else the most recently created live one. A view that awakes while its
    /// context is still mapping its bindings is registered right after the mapping. Registering
    /// injects the view and adds its mediators; OnDestroy calls their OnRemove. Subclasses that
    /// override Awake, Start or OnDestroy must call the base method.
    /// </summary>
    public class View : MonoBehaviour
    {
        /// <summary>The context this view waits for while that context maps its bindings.</summary>
        [NonSerialized]
        internal MVCSContext waitingFor;

        /// <summary>The binder that mediated this view, once registered.</summary>
        [NonSerialized]
        internal IMediationBinder mediatedBy;

        [NonSerialized]
        private bool registered;

        /// <summary>True once the view is injected and mediated.</summary>
        public bool registeredWithContext
        {
            get { return registered; }
            internal set { registered = value; }
        }

        protected virtual void Awake()
        {
            // Awake is the first call on a new or cloned view, so no earlier state applies.
            registered = false;
            waitingFor = null;
            mediatedBy = null;
            MVCSContext.AddView(this, false);
        }

        protected virtual void Start()
        {
            MVCSContext.AddView(this, true);
        }

        protected virtual void OnDestroy()
        {
            MVCSContext.RemoveView(this);
        }
    }

    /// <summary>Stand-in for StrangeIoC's EventView: a View (the game uses no event dispatcher).</summary>
    public class EventView : View
    {
    }
}
