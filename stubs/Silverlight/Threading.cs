// Stand-in for Silverlight's System.Windows.Threading: the UI thread's dispatcher and its synchronization context.
using System.Reflection;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        [ThreadStatic] static Dispatcher current;
        readonly Queue<Action> calls = new Queue<Action>();
        int operations;

        internal static Dispatcher Current => current ??= new Dispatcher();

        public void BeginInvoke(Delegate d, params object[] args) =>
            Post(() => d.Method.Invoke(d.Target, BindingFlags.DoNotWrapExceptions, null, args, null));

        internal void Post(Action call)
        {
            lock (calls) { calls.Enqueue(call); Monitor.PulseAll(calls); }
        }

        internal void CountOperations(int change)
        {
            lock (calls) { operations += change; Monitor.PulseAll(calls); }
        }

        // The next queued call; waits while none is queued and an operation is under way, null when all is done.
        internal Action Next()
        {
            lock (calls)
            {
                while (calls.Count == 0 && operations > 0) Monitor.Wait(calls);
                return calls.Count > 0 ? calls.Dequeue() : null;
            }
        }
    }

    internal class DispatcherSynchronizationContext : SynchronizationContext
    {
        readonly Dispatcher dispatcher;
        public DispatcherSynchronizationContext(Dispatcher dispatcher) { this.dispatcher = dispatcher; }
        public override void Post(SendOrPostCallback d, object state) => dispatcher.Post(() => d(state));
        public override void OperationStarted() => dispatcher.CountOperations(1);
        public override void OperationCompleted() => dispatcher.CountOperations(-1);
    }
}
