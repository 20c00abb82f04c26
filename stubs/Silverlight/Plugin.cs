// Stand-in for the Silverlight plug-in's part: it starts an application, puts its RootVisual into the
// tree and runs the dispatcher, handing what an event handler or a queued call throws to
// Application.UnhandledException. The host program and the tests both start the app through it.
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace System.Windows
{
    public sealed class Plugin
    {
        /// <summary>
        /// Creates the application on this thread, which becomes its UI thread, and starts it.
        /// </summary>
        /// <param name="createApplication">Creates the application.</param>
        /// <param name="source">The address the application was loaded from.</param>
        public Plugin(Func<Application> createApplication, Uri source)
        {
            Deployment.Current = new Deployment();
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Deployment.Current.Dispatcher));
            this.Application = createApplication();
            this.Application.Host.Source = source;
            this.Invoke(this.Application.OnStartup);
            this.Load(this.Application.RootVisual as FrameworkElement);
        }

        public Application Application { get; private set; }

        /// <summary>
        /// Runs the queued work until the condition holds or the time is out.
        /// </summary>
        /// <returns>Whether the condition holds.</returns>
        public bool Run(Func<bool> until, TimeSpan timeout)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Action action;
            while (!until())
            {
                if (timeout != Timeout.InfiniteTimeSpan && watch.Elapsed > timeout)
                {
                    return false;
                }
                if (Deployment.Current.Dispatcher.TryTake(out action, 100))
                {
                    this.Invoke(action);
                }
            }
            return true;
        }

        public void Exit()
        {
            this.Invoke(this.Application.OnExit);
        }

        private void Load(FrameworkElement element)
        {
            if (element != null)
            {
                this.Invoke(element.RaiseLoaded);
                foreach (FrameworkElement child in element.LogicalChildren)
                {
                    this.Load(child);
                }
            }
        }

        private void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (!this.Application.OnUnhandledException(e))
                {
                    throw;
                }
            }
        }
    }
}
