// Stand-in for Unity's Animator, AnimatorStateInfo and StateMachineBehaviour, written from the
// game's callers. The animator holds its parameters; what a trigger or bool leads to is given by
// the host as an AnimatorStandInController (stand-in only), whose steps run on the engine clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in: holds trigger, bool and integer parameters. When a trigger is set (or a bool takes
    /// a value) that its Controller knows, the animator enters that state and runs the state's
    /// steps, each after its delay counted from that moment, while the animator stays active.
    /// A trigger the controller does not know stays set, as no transition consumes it.
    /// (Derives from MonoBehaviour only so that the steps can run as coroutines.)
    /// </summary>
    public class Animator : MonoBehaviour
    {
        private static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        private readonly HashSet<int> triggers = new HashSet<int>();
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> integers = new Dictionary<int, int>();
        private AnimatorStateInfo state = new AnimatorStateInfo("Entry", 0f);

        /// <summary>The state whose step is running (what a StateMachineBehaviour step is given).</summary>
        internal AnimatorStateInfo StepState { get; private set; }

        /// <summary>Stand-in only: what triggers and bools lead to; shared by clones.</summary>
        public AnimatorStandInController Controller { get; set; }

        /// <summary>A fixed number for a parameter or state name (FNV-1a of its characters).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char ch in name ?? "")
                {
                    hash ^= ch;
                    hash *= 16777619;
                }
                int id = (int)hash;
                lock (names) names[id] = name;
                return id;
            }
        }

        /// <summary>Stand-in only: the name that StringToHash turned into id, if known.</summary>
        public static string NameOfHash(int id)
        {
            lock (names) return names.TryGetValue(id, out var name) ? name : null;
        }

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id)
        {
            triggers.Add(id);
            if (!isActiveAndEnabled || Controller == null) return;
            var entry = Controller.Find(NameOfHash(id), null);
            if (entry == null) return;
            triggers.Remove(id);
            Enter(entry);
        }

        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void ResetTrigger(int id) => triggers.Remove(id);

        /// <summary>Stand-in only: whether a trigger is set and not yet consumed.</summary>
        public bool IsTriggerSet(string name) => triggers.Contains(StringToHash(name));

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);

        public void SetBool(int id, bool value)
        {
            bool changed = GetBool(id) != value;
            bools[id] = value;
            if (!changed || !isActiveAndEnabled || Controller == null) return;
            var entry = Controller.Find(NameOfHash(id), value);
            if (entry != null) Enter(entry);
        }

        public bool GetBool(string name) => GetBool(StringToHash(name));

        public bool GetBool(int id) => bools.TryGetValue(id, out bool value) && value;

        /// <summary>Stand-in only: the names of the bools that are on (what the host can show).</summary>
        public IEnumerable<string> BoolsOn => bools.Where(b => b.Value).Select(b => NameOfHash(b.Key)).ToList();

        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);

        public void SetInteger(int id, int value) => integers[id] = value;

        public int GetInteger(string name) => GetInteger(StringToHash(name));

        public int GetInteger(int id) => integers.TryGetValue(id, out int value) ? value : 0;

        /// <summary>The state last entered through the controller ("Entry" before any).</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state;

        private void Enter(AnimatorStandInController.Entry entry)
        {
            state = new AnimatorStateInfo(entry.State, entry.Steps.Count == 0 ? 0f : entry.Steps.Max(s => s.Delay));
            if (entry.Steps.Count > 0) StartCoroutine(Run(state, entry.Steps.OrderBy(s => s.Delay).ToList()));
        }

        private IEnumerator Run(AnimatorStateInfo entered, List<AnimatorStandInStep> steps)
        {
            // As in the engine, the state is entered on the animator's next update, not inside
            // SetTrigger or SetBool.
            float start = Time.time;
            yield return null;
            foreach (var step in steps)
            {
                float wait = start + step.Delay - Time.time;
                if (wait > 0f) yield return new WaitForSeconds(wait);
                // A disabled animator does not advance: the step waits until it is enabled again.
                while (!enabled) yield return null;
                StepState = entered;
                step.Callback(this);
            }
        }
    }

    /// <summary>
    /// Stand-in only: an animator controller given by the host. Each entry names a trigger (or a
    /// bool and the value it takes) and the steps that follow it.
    /// </summary>
    public class AnimatorStandInController : Object
    {
        internal class Entry
        {
            public string Parameter;
            public bool? BoolValue;
            public string State;
            public List<AnimatorStandInStep> Steps;
        }

        private readonly List<Entry> entries = new List<Entry>();

        /// <summary>When the trigger is set, enters a state of the same name and runs the steps.</summary>
        public AnimatorStandInController OnTrigger(string trigger, params AnimatorStandInStep[] steps)
        {
            entries.Add(new Entry { Parameter = trigger, State = trigger, Steps = steps.ToList() });
            return this;
        }

        /// <summary>When the bool changes to value, enters a state named after the bool and runs the steps.</summary>
        public AnimatorStandInController OnBool(string name, bool value, params AnimatorStandInStep[] steps)
        {
            entries.Add(new Entry { Parameter = name, BoolValue = value, State = name, Steps = steps.ToList() });
            return this;
        }

        internal Entry Find(string parameter, bool? boolValue)
            => parameter == null ? null : entries.LastOrDefault(e => e.Parameter == parameter && e.BoolValue == boolValue);
    }

    /// <summary>Stand-in only: one callback of a controller's state, after a delay in seconds.</summary>
    public sealed class AnimatorStandInStep
    {
        public float Delay { get; }

        public Action<Animator> Callback { get; }

        public AnimatorStandInStep(float delay, Action<Animator> callback)
        {
            Delay = delay;
            Callback = callback ?? (_ => { });
        }

        /// <summary>
        /// An animation event: calls the named method on each MonoBehaviour of the animator's
        /// object that has it, with no argument or with the one given (an enum may be given by
        /// name).
        /// </summary>
        public static AnimatorStandInStep Event(float delay, string methodName, object argument = null)
            => new AnimatorStandInStep(delay, animator => SendEvent(animator, methodName, argument));

        /// <summary>Calls the behaviour's OnStateEnter with the state that this step belongs to.</summary>
        public static AnimatorStandInStep StateEnter(float delay, StateMachineBehaviour behaviour)
            => new AnimatorStandInStep(delay, animator => behaviour.OnStateEnter(animator, animator.StepState, 0));

        /// <summary>Calls the behaviour's OnStateExit with the state that this step belongs to.</summary>
        public static AnimatorStandInStep StateExit(float delay, StateMachineBehaviour behaviour)
            => new AnimatorStandInStep(delay, animator => behaviour.OnStateExit(animator, animator.StepState, 0));

        private static void SendEvent(Animator animator, string methodName, object argument)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var target in animator.GetComponents<MonoBehaviour>())
            {
                for (var type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    var method = type.GetMethods(flags | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
                    if (method == null) continue;
                    object[] args = argument == null ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
                    method.Invoke(target, args);
                    break;
                }
            }
        }

        private static object Convert(object value, Type type)
        {
            if (type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return value is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, value);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Stand-in: what the animator tells of its current state.</summary>
    public struct AnimatorStateInfo
    {
        private readonly string name;

        public AnimatorStateInfo(string name, float length)
        {
            this.name = name;
            this.length = length;
            normalizedTime = 0f;
        }

        /// <summary>Length of the state in seconds (its last step's delay in the stand-in).</summary>
        public float length { get; }

        public float normalizedTime { get; }

        public bool IsName(string name) => this.name == name;
    }

    /// <summary>Stand-in: a script on an animator state; the host's controller calls it.</summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
