// Stand-in for Silverlight's UI thread dispatcher (System.Windows.Threading): a queue of work
// that the plug-in runs on its own thread, and a SynchronizationContext that posts to it.
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public void BeginInvoke(Action a)
        {
            this._queue.Add(a);
        }

        internal bool TryTake(out Action a, int millisecondsTimeout)
        {
            return this._queue.TryTake(out a, millisecondsTimeout);
        }
    }

    public class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher _dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher)
        {
            this._dispatcher = dispatcher;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            this._dispatcher.BeginInvoke(delegate { d(state); });
        }
    }
}
