// Stand-in for StrangeIoC's Command (written from the game's callers).
using System;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// Stand-in for StrangeIoC's Command: built fresh and injected for each dispatch of its
    /// signal, given the context's binders, then Execute is called. A command that calls Retain
    /// holds up the rest of an InSequence binding until it calls Release (or Fail, which stops
    /// the rest).
    /// </summary>
    public class Command
    {
        /// <summary>Called once when a command retained past Execute is released or fails.</summary>
        [NonSerialized]
        internal Action<Command> finished;

        /// <summary>The context's injection binder, set before Execute.</summary>
        public ICrossContextInjectionBinder injectionBinder { get; set; }

        /// <summary>The context's command binder, set before Execute.</summary>
        public ICommandBinder commandBinder { get; set; }

        /// <summary>True between Retain and Release (or Fail).</summary>
        public bool retain { get; private set; }

        /// <summary>True once Fail has been called.</summary>
        public bool failed { get; private set; }

        public virtual void Execute()
        {
        }

        public void Retain()
        {
            retain = true;
        }

        public void Release()
        {
            if (!retain)
            {
                return;
            }
            retain = false;
            Finish();
        }

        public void Fail()
        {
            failed = true;
            retain = false;
            Finish();
        }

        private void Finish()
        {
            Action<Command> callback = finished;
            finished = null;
            if (callback != null)
            {
                callback(this);
            }
        }
    }
}
