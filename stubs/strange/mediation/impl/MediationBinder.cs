// Stand-in for StrangeIoC's mediation binder (written from the game's callers).
using System;
using System.Collections.Generic;
using strange.extensions.injector;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's mediation binder. A mediated view's mediators are added to its
    /// GameObject; each [Inject] member whose type the view is an instance of gets the view, the
    /// other members come from the context's injection binder.
    /// </summary>
    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        private readonly Dictionary<MonoBehaviour, List<Mediator>> mediators = new Dictionary<MonoBehaviour, List<Mediator>>(ReferenceEqualityComparer.Instance);

        [Inject]
        public ICrossContextInjectionBinder injectionBinder { get; set; }

        public IMediationBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IMediationBinding Bind(Type viewType)
        {
            if (viewType == null || !typeof(MonoBehaviour).IsAssignableFrom(viewType))
            {
                throw new InjectionException("Cannot bind mediators to " + (viewType == null ? "null" : viewType.FullName) + ": it is not a MonoBehaviour view.");
            }
            MediationBinding binding;
            if (!bindings.TryGetValue(viewType, out binding))
            {
                binding = new MediationBinding(viewType);
                bindings[viewType] = binding;
            }
            return binding;
        }

        public void Unbind<T>()
        {
            Unbind(typeof(T));
        }

        public void Unbind(Type viewType)
        {
            bindings.Remove(viewType);
        }

        public void Mediate(MonoBehaviour view)
        {
            MediationBinding binding = null;
            for (Type t = view.GetType(); t != null && t != typeof(MonoBehaviour) && binding == null; t = t.BaseType)
            {
                bindings.TryGetValue(t, out binding);
            }
            if (binding == null || binding.mediatorTypes.Count == 0 || mediators.ContainsKey(view))
            {
                return;
            }
            var list = new List<Mediator>();
            mediators[view] = list;
            InjectionOverride withView = (Type memberType, object name, out object value) =>
            {
                bool isView = name == null && memberType != typeof(object) && memberType.IsInstanceOfType(view);
                value = isView ? view : null;
                return isView;
            };
            // Unlike StrangeIoC, which also injects the view's own [Inject] members, this stub
            // injects only the mediators.
            foreach (Type mediatorType in binding.mediatorTypes.ToArray())
            {
                var mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                injectionBinder.InjectInto(mediator, withView);
                list.Add(mediator);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        public void Unmediate(MonoBehaviour view)
        {
            List<Mediator> list;
            if (!mediators.TryGetValue(view, out list))
            {
                return;
            }
            mediators.Remove(view);
            foreach (Mediator mediator in list)
            {
                mediator.OnRemove();
            }
        }
    }

    /// <summary>Stand-in for StrangeIoC's mediation binding of one view type.</summary>
    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediatorTypes = new List<Type>();

        internal MediationBinding(Type viewType)
        {
            this.viewType = viewType;
        }

        public Type viewType { get; private set; }

        public IMediationBinding To<T>()
        {
            return To(typeof(T));
        }

        public IMediationBinding To(Type mediatorType)
        {
            if (mediatorType == null || !typeof(Mediator).IsAssignableFrom(mediatorType))
            {
                throw new InjectionException("Cannot bind " + viewType.FullName + " to " + (mediatorType == null ? "null" : mediatorType.FullName) + ": it is not a Mediator.");
            }
            if (!mediatorTypes.Contains(mediatorType))
            {
                mediatorTypes.Add(mediatorType);
            }
            return this;
        }
    }
}
