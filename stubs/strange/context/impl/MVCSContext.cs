// Stand-in for StrangeIoC's MVCSContext (written from the game's callers).
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's MVCSContext. The constructor, in order: makes the injection
    /// binder, calls addCoreComponents, takes commandBinder and mediationBinder from the
    /// injection binder (so a subclass may rebind them in addCoreComponents), then (unless
    /// MANUAL_MAPPING) calls mapBindings and registers the views that awoke meanwhile. Every live
    /// context is kept in a list so views can find theirs; a context leaves it when its context
    /// view is destroyed.
    /// </summary>
    public class MVCSContext : IContext
    {
        private static readonly List<MVCSContext> live = new List<MVCSContext>();

        private readonly List<View> waitingViews = new List<View>();
        private bool started;
        private bool mapped;

        public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC)
        {
        }

        public MVCSContext(MonoBehaviour view, ContextStartupFlags flags)
        {
            if (ReferenceEquals(view, null))
            {
                throw new ArgumentNullException(nameof(view));
            }
            contextView = view;
            lock (live)
            {
                live.Add(this);
            }
            injectionBinder = new InjectionBinder();
            addCoreComponents();
            instantiateCoreComponents();
            if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
            {
                Start();
            }
        }

        /// <summary>
        /// The most recently created live context whose context view is active in the scene, or
        /// null. (A context whose objects the engine forgot without destroying them is skipped.)
        /// </summary>
        public static MVCSContext current
        {
            get
            {
                MVCSContext[] contexts;
                lock (live)
                {
                    contexts = live.ToArray();
                }
                return contexts.LastOrDefault(c => c.IsInScene());
            }
        }

        /// <summary>The MonoBehaviour (usually a ContextView) the context was made with.</summary>
        public MonoBehaviour contextView { get; private set; }

        public ICrossContextInjectionBinder injectionBinder { get; protected set; }

        public ICommandBinder commandBinder { get; protected set; }

        public IMediationBinder mediationBinder { get; protected set; }

        /// <summary>
        /// Binds the binders themselves, IContext, ICommandBinder to SignalCommandBinder,
        /// IMediationBinder to MediationBinder, and the context view's GameObject under
        /// ContextKeys.CONTEXT_VIEW.
        /// </summary>
        protected virtual void addCoreComponents()
        {
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<ICrossContextInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<IContext>().ToValue(this);
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
            injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
            injectionBinder.Bind<GameObject>().ToValue(contextView.gameObject).ToName(ContextKeys.CONTEXT_VIEW);
        }

        /// <summary>Takes the command and mediation binders from the injection binder.</summary>
        protected virtual void instantiateCoreComponents()
        {
            commandBinder = injectionBinder.GetInstance<ICommandBinder>();
            mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
        }

        /// <summary>The game's bindings; a subclass overrides this.</summary>
        protected virtual void mapBindings()
        {
        }

        /// <summary>Registers the views that awoke while the bindings were being mapped.</summary>
        protected virtual void postBindings()
        {
            mapped = true;
            while (waitingViews.Count > 0)
            {
                View view = waitingViews[0];
                waitingViews.RemoveAt(0);
                Register(view);
            }
        }

        public IContext Start()
        {
            if (!started)
            {
                started = true;
                mapBindings();
                postBindings();
            }
            return this;
        }

        public virtual void OnRemove()
        {
            lock (live)
            {
                live.Remove(this);
            }
        }

        public object GetContextView()
        {
            return contextView;
        }

        /// <summary>
        /// Registers a view with its context (see View): now if the context has mapped its
        /// bindings, else once it has. Nothing happens if no context can take it yet.
        /// </summary>
        internal static void AddView(View view, bool starting)
        {
            if (view.registeredWithContext || view.waitingFor != null)
            {
                return;
            }
            MVCSContext context = FindContext(view, starting);
            if (context == null)
            {
                return;
            }
            if (!context.mapped)
            {
                view.waitingFor = context;
                context.waitingViews.Add(view);
                return;
            }
            context.Register(view);
        }

        /// <summary>Calls OnRemove on a destroyed view's mediators, or stops it waiting.</summary>
        internal static void RemoveView(View view)
        {
            if (view.waitingFor != null)
            {
                view.waitingFor.waitingViews.Remove(view);
                view.waitingFor = null;
            }
            if (view.registeredWithContext)
            {
                IMediationBinder binder = view.mediatedBy;
                view.registeredWithContext = false;
                view.mediatedBy = null;
                if (binder != null)
                {
                    binder.Unmediate(view);
                }
            }
        }

        /// <summary>Takes out of use every context made with the given context view.</summary>
        internal static void RemoveContextsOf(MonoBehaviour contextView)
        {
            MVCSContext[] contexts;
            lock (live)
            {
                contexts = live.Where(c => ReferenceEquals(c.contextView, contextView)).ToArray();
            }
            foreach (MVCSContext context in contexts)
            {
                context.OnRemove();
            }
        }

        /// <summary>
        /// The live context whose context view is on the view's object or a parent; else the
        /// current one. In Awake (not starting), a ContextView parent whose context is not made
        /// yet means: wait for Start.
        /// </summary>
        private static MVCSContext FindContext(View view, bool starting)
        {
            MVCSContext[] contexts;
            lock (live)
            {
                contexts = live.ToArray();
            }
            for (Transform t = view.transform; !ReferenceEquals(t, null); t = t.parent)
            {
                GameObject go = t.gameObject;
                MVCSContext found = contexts.LastOrDefault(c => ReferenceEquals(c.contextView.gameObject, go));
                if (found != null)
                {
                    return found;
                }
                if (!starting && !ReferenceEquals(go.GetComponent<ContextView>(), null))
                {
                    return null;
                }
            }
            // As in StrangeIoC, a view with no context above it waits for Start (its creator may
            // set it up and give it a parent first) and then takes the newest context.
            return starting ? current : null;
        }

        private bool IsInScene()
        {
            return contextView != null
                && UnityEngine.Object.FindObjectsOfType(contextView.GetType()).Any(o => ReferenceEquals(o, contextView));
        }

        private void Register(View view)
        {
            view.waitingFor = null;
            view.registeredWithContext = true;
            view.mediatedBy = mediationBinder;
            injectionBinder.InjectInto(view);
            mediationBinder.Mediate(view);
        }
    }
}
