// Stand-in for the Silverlight browser plug-in: it creates the application on the calling thread as UI thread,
// raises Startup, shows the RootVisual and runs the UI thread's queued calls. Not a Silverlight API.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SilverlightPlugIn
{
    public static class PlugIn
    {
        static Application application;

        /// <summary>The open ChildWindows, in the order they were shown.</summary>
        public static List<ChildWindow> Windows { get; } = new List<ChildWindow>();

        public static Application Start(Func<Application> create)
        {
            application = null;
            Windows.Clear();
            Dispatcher.Current.Post(() =>
            {
                application = create();
                application.OnStartup();
                (application.RootVisual as FrameworkElement)?.Load();
            });
            Run();
            return application;
        }

        /// <summary>Runs the queued calls in order until none is queued and no operation is under way.</summary>
        public static void Run()
        {
            var dispatcher = Dispatcher.Current;
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(dispatcher));
            try
            {
                for (var call = dispatcher.Next(); call != null; call = dispatcher.Next())
                {
                    try { call(); }
                    catch (Exception e)
                    {
                        var args = new ApplicationUnhandledExceptionEventArgs(e, false);
                        application?.OnUnhandledException(args);
                        if (!args.Handled) throw;
                    }
                }
            }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }
    }
}
