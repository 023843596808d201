// Stand-in for StrangeIoC's signals (written from the game's callers).
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's BaseSignal: keeps the listeners of a signal. Dispatch calls the
    /// listeners in the order they were added, then the one-time listeners, then the base
    /// listeners (the command binder), each from a copy of its list so a listener may remove
    /// itself or others. Adding a listener that is already there does nothing.
    /// </summary>
    public abstract class BaseSignal<TListener> : IBaseSignal where TListener : Delegate
    {
        private readonly List<TListener> listeners = new List<TListener>();
        private readonly List<TListener> onceListeners = new List<TListener>();
        private readonly List<Action<IBaseSignal, object[]>> baseListeners = new List<Action<IBaseSignal, object[]>>();

        /// <summary>Number of listeners, one-time ones included.</summary>
        public int listenerCount
        {
            get { return listeners.Count + onceListeners.Count; }
        }

        public void AddListener(TListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>Adds a listener that is removed when it is next called.</summary>
        public void AddOnce(TListener listener)
        {
            if (listener != null && !onceListeners.Contains(listener))
            {
                onceListeners.Add(listener);
            }
        }

        public void RemoveListener(TListener listener)
        {
            listeners.Remove(listener);
            onceListeners.Remove(listener);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
            onceListeners.Clear();
        }

        public abstract Type[] GetTypes();

        public void AddBaseListener(Action<IBaseSignal, object[]> listener)
        {
            if (listener != null && !baseListeners.Contains(listener))
            {
                baseListeners.Add(listener);
            }
        }

        public void RemoveBaseListener(Action<IBaseSignal, object[]> listener)
        {
            baseListeners.Remove(listener);
        }

        /// <summary>Calls every listener through invoke, then the base listeners with values.</summary>
        protected void DispatchAll(Action<TListener> invoke, object[] values)
        {
            foreach (TListener listener in listeners.ToArray())
            {
                invoke(listener);
            }
            if (onceListeners.Count > 0)
            {
                TListener[] once = onceListeners.ToArray();
                onceListeners.Clear();
                foreach (TListener listener in once)
                {
                    invoke(listener);
                }
            }
            foreach (Action<IBaseSignal, object[]> listener in baseListeners.ToArray())
            {
                listener(this, values);
            }
        }
    }

    /// <summary>Stand-in for StrangeIoC's Signal without values.</summary>
    public class Signal : BaseSignal<Action>
    {
        public override Type[] GetTypes()
        {
            return Type.EmptyTypes;
        }

        public void Dispatch()
        {
            DispatchAll(listener => listener(), new object[0]);
        }
    }

    /// <summary>Stand-in for StrangeIoC's Signal with one value.</summary>
    public class Signal<T> : BaseSignal<Action<T>>
    {
        public override Type[] GetTypes()
        {
            return new[] { typeof(T) };
        }

        public void Dispatch(T type1)
        {
            DispatchAll(listener => listener(type1), new object[] { type1 });
        }
    }

    /// <summary>Stand-in for StrangeIoC's Signal with two values.</summary>
    public class Signal<T, U> : BaseSignal<Action<T, U>>
    {
        public override Type[] GetTypes()
        {
            return new[] { typeof(T), typeof(U) };
        }

        public void Dispatch(T type1, U type2)
        {
            DispatchAll(listener => listener(type1, type2), new object[] { type1, type2 });
        }
    }

    /// <summary>Stand-in for StrangeIoC's Signal with three values.</summary>
    public class Signal<T, U, V> : BaseSignal<Action<T, U, V>>
    {
        public override Type[] GetTypes()
        {
            return new[] { typeof(T), typeof(U), typeof(V) };
        }

        public void Dispatch(T type1, U type2, V type3)
        {
            DispatchAll(listener => listener(type1, type2, type3), new object[] { type1, type2, type3 });
        }
    }

    /// <summary>Stand-in for StrangeIoC's Signal with four values.</summary>
    public class Signal<T, U, V, W> : BaseSignal<Action<T, U, V, W>>
    {
        public override Type[] GetTypes()
        {
            return new[] { typeof(T), typeof(U), typeof(V), typeof(W) };
        }

        public void Dispatch(T type1, U type2, V type3, W type4)
        {
            DispatchAll(listener => listener(type1, type2, type3, type4), new object[] { type1, type2, type3, type4 });
        }
    }
}
