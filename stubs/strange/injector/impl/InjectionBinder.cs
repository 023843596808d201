// Stand-in for StrangeIoC's injection binder (written from the game's callers).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's injection binding: a bound type resolves to a value, to one
    /// shared instance, or to a new instance each time.
    /// </summary>
    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder binder;
        private Type concrete;
        private object value;
        private bool hasValue;
        private bool singleton;
        private object instance;
        private bool building;

        /// <summary>The binding this one replaced under the same key, put back if this one is renamed.</summary>
        internal InjectionBinding replaced;

        /// <summary>
        /// The singleton the replaced binding had made: binding the same type again as the same
        /// singleton keeps it, so listeners on a shared signal are not left on a stale instance.
        /// </summary>
        private object reusable;

        internal InjectionBinding(InjectionBinder binder, Type key, InjectionBinding replaced)
        {
            this.binder = binder;
            this.key = key;
            this.replaced = replaced;
            if (replaced != null)
            {
                replaced.replaced = null;
                reusable = replaced.instance;
            }
        }

        public Type key { get; private set; }

        public object name { get; internal set; }

        public IInjectionBinding To<T>()
        {
            return To(typeof(T));
        }

        public IInjectionBinding To(Type type)
        {
            if (type == null || !key.IsAssignableFrom(type))
            {
                throw new InjectionException("Cannot bind " + key.FullName + " to " + (type == null ? "null" : type.FullName) + ": it is not assignable to the bound type.");
            }
            concrete = type;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            if (value != null && !key.IsInstanceOfType(value))
            {
                throw new InjectionException("Cannot bind " + key.FullName + " to a value of type " + value.GetType().FullName + ".");
            }
            this.value = value;
            hasValue = true;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            binder.Rename(this, name);
            return this;
        }

        internal object Resolve()
        {
            // A value binding hands back the bound object without filling its [Inject] members,
            // unlike StrangeIoC, which injects a value the first time it is resolved unless the
            // binding was given ToInject(false).
            if (hasValue)
            {
                return value;
            }
            Type type = concrete ?? key;
            if (!singleton)
            {
                return binder.Build(type, null, null);
            }
            if (instance == null && reusable != null && reusable.GetType() == type)
            {
                instance = reusable;
            }
            if (instance == null)
            {
                if (building)
                {
                    throw new InjectionException("Circular construction of singleton " + type.FullName + " bound as " + key.FullName + ".");
                }
                building = true;
                try
                {
                    // The instance is kept before its members are injected, so members that
                    // inject this singleton back get the same object.
                    binder.Build(type, null, created => instance = created);
                }
                finally
                {
                    building = false;
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Stand-in for StrangeIoC's injection binder: one context's bindings by type and name. An
    /// instance is built with its [Construct] constructor (else its public parameterless one),
    /// then its [Inject] properties and fields are filled. Asking for an unbound type throws.
    /// Bind replaces the type's binding; a singleton the old binding already made is kept if the
    /// new binding resolves to a singleton of the same class.
    /// </summary>
    public class InjectionBinder : ICrossContextInjectionBinder
    {
        private struct InjectPoint
        {
            public MemberInfo member;
            public Type type;
            public object name;
        }

        private static readonly ConcurrentDictionary<Type, InjectPoint[]> injectPoints = new ConcurrentDictionary<Type, InjectPoint[]>();

        private readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();

        public IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IInjectionBinding Bind(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            InjectionBinding replaced;
            bindings.TryGetValue((type, null), out replaced);
            var binding = new InjectionBinding(this, type, replaced);
            bindings[(type, null)] = binding;
            return binding;
        }

        public void Unbind<T>()
        {
            Unbind(typeof(T), null);
        }

        public void Unbind<T>(object name)
        {
            Unbind(typeof(T), name);
        }

        public void Unbind(Type type, object name = null)
        {
            bindings.Remove((type, name));
        }

        public IInjectionBinding GetBinding<T>(object name = null)
        {
            return GetBinding(typeof(T), name);
        }

        public IInjectionBinding GetBinding(Type type, object name = null)
        {
            InjectionBinding binding;
            return bindings.TryGetValue((type, name), out binding) ? binding : null;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public T GetInstance<T>(object name)
        {
            return (T)GetInstance(typeof(T), name);
        }

        public object GetInstance(Type type, object name = null)
        {
            return Resolve(type, name, null, null);
        }

        public object CreateInstance(Type type, InjectionOverride overrides = null)
        {
            return Build(type, overrides, null);
        }

        public T InjectInto<T>(T target, InjectionOverride overrides = null)
        {
            if (target == null)
            {
                return target;
            }
            foreach (InjectPoint point in InjectPoints(target.GetType()))
            {
                object value = Resolve(point.type, point.name, overrides, point.member.Name + " of " + target.GetType().FullName);
                try
                {
                    var property = point.member as PropertyInfo;
                    if (property != null)
                    {
                        property.SetValue(target, value);
                    }
                    else
                    {
                        ((FieldInfo)point.member).SetValue(target, value);
                    }
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            return target;
        }

        internal void Rename(InjectionBinding binding, object name)
        {
            InjectionBinding current;
            if (bindings.TryGetValue((binding.key, binding.name), out current) && current == binding)
            {
                if (binding.replaced != null)
                {
                    bindings[(binding.key, binding.name)] = binding.replaced;
                }
                else
                {
                    bindings.Remove((binding.key, binding.name));
                }
            }
            binding.replaced = null;
            binding.name = name;
            bindings[(binding.key, name)] = binding;
        }

        /// <summary>Builds and injects a new instance; created sees it before injection.</summary>
        internal object Build(Type type, InjectionOverride overrides, Action<object> created)
        {
            if (type.IsInterface || type.IsAbstract || type.ContainsGenericParameters)
            {
                throw new InjectionException("Cannot build " + type.FullName + ": it is an interface or abstract type. Bind it to a concrete type or a value.");
            }
            if (typeof(UnityEngine.Component).IsAssignableFrom(type))
            {
                throw new InjectionException("Cannot build " + type.FullName + ": a component is added to a GameObject, not built by the injection binder.");
            }
            ConstructorInfo constructor = FindConstructor(type);
            ParameterInfo[] parameters = constructor.GetParameters();
            var args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                args[i] = Resolve(parameters[i].ParameterType, null, overrides, "constructor parameter " + parameters[i].Name + " of " + type.FullName);
            }
            object instance = null;
            try
            {
                instance = constructor.Invoke(args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            if (created != null)
            {
                created(instance);
            }
            InjectInto(instance, overrides);
            return instance;
        }

        private object Resolve(Type type, object name, InjectionOverride overrides, string target)
        {
            object value;
            if (overrides != null && overrides(type, name, out value))
            {
                return value;
            }
            InjectionBinding binding;
            if (!bindings.TryGetValue((type, name), out binding))
            {
                string what = type.FullName + (name == null ? "" : " named " + name);
                string kind = type.IsInterface ? "interface " : type.IsAbstract ? "abstract type " : "type ";
                throw new InjectionException("No binding for " + kind + what + (target == null ? "" : " (needed by " + target + ")") + " in this context. Bind it before it is injected or asked for.");
            }
            return binding.Resolve();
        }

        private static ConstructorInfo FindConstructor(Type type)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo[] constructors = type.GetConstructors(all);
            ConstructorInfo marked = constructors.FirstOrDefault(c => c.IsDefined(typeof(ConstructAttribute), false));
            if (marked != null)
            {
                return marked;
            }
            ConstructorInfo parameterless = constructors.FirstOrDefault(c => c.IsPublic && c.GetParameters().Length == 0);
            if (parameterless != null)
            {
                return parameterless;
            }
            // With no [Construct] constructor and no public parameterless one, this stub builds a
            // type only if it has exactly one public constructor and throws otherwise, unlike
            // StrangeIoC, which takes the public constructor with the fewest parameters.
            ConstructorInfo[] publics = constructors.Where(c => c.IsPublic).ToArray();
            if (publics.Length == 1)
            {
                return publics[0];
            }
            throw new InjectionException("Cannot build " + type.FullName + ": it needs a public parameterless constructor or one marked [Construct].");
        }

        private static InjectPoint[] InjectPoints(Type type)
        {
            return injectPoints.GetOrAdd(type, FindInjectPoints);
        }

        private static InjectPoint[] FindInjectPoints(Type type)
        {
            // Non-public [Inject] properties and fields are found here too, unlike StrangeIoC,
            // which injects only public members.
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var points = new List<InjectPoint>();
            // A property overridden in a subclass is found once, at its most derived declaration.
            var seen = new HashSet<string>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(declared))
                {
                    var inject = (InjectAttribute)Attribute.GetCustomAttribute(property, typeof(InjectAttribute), true);
                    if (inject == null || !seen.Add(property.Name))
                    {
                        continue;
                    }
                    if (property.GetSetMethod(true) == null)
                    {
                        throw new InjectionException("[Inject] property " + property.Name + " of " + type.FullName + " has no setter.");
                    }
                    points.Add(new InjectPoint { member = property, type = property.PropertyType, name = inject.name });
                }
                foreach (FieldInfo field in t.GetFields(declared))
                {
                    var inject = field.GetCustomAttribute<InjectAttribute>();
                    if (inject == null)
                    {
                        continue;
                    }
                    points.Add(new InjectPoint { member = field, type = field.FieldType, name = inject.name });
                }
            }
            return points.ToArray();
        }
    }
}
