// Stand-in for StrangeIoC's Mediator (written from the game's callers).
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's Mediator: a component the context adds beside a view and
    /// injects (its [Inject] view member gets the view). OnRegister follows injection; OnRemove
    /// is called when the view is destroyed.
    /// </summary>
    public class Mediator : MonoBehaviour
    {
        /// <summary>Called after injection, before OnRegister.</summary>
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    /// <summary>Stand-in for StrangeIoC's EventMediator: a Mediator (the game uses no event dispatcher).</summary>
    public class EventMediator : Mediator
    {
    }
}
