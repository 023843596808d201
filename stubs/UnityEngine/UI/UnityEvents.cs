// Stand-in for Unity's UnityEngine.Events (UnityAction delegates and UnityEvent), written from the
// game's callers: listeners are kept in order and Invoke calls each of them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>Stand-in: shared listener list of the events below.</summary>
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> listeners = new List<Delegate>();

        protected void Add(Delegate listener)
        {
            if (listener != null) listeners.Add(listener);
        }

        protected void Remove(Delegate listener)
        {
            listeners.RemoveAll(l => l.Equals(listener));
        }

        /// <summary>A copy, so a listener may add or remove listeners while the event runs.</summary>
        protected Delegate[] Snapshot() => listeners.ToArray();

        public void RemoveAllListeners() => listeners.Clear();
    }

    /// <summary>Stand-in: an event without arguments (Button.onClick and serialized events).</summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            foreach (var listener in Snapshot()) ((UnityAction)listener)();
        }
    }

    /// <summary>Stand-in: an event with one argument (Slider and Toggle onValueChanged).</summary>
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in Snapshot()) ((UnityAction<T0>)listener)(arg0);
        }
    }
}
