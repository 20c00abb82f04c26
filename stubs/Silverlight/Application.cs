// Stand-in for Silverlight's Application and the small types around it (System.Windows):
// there is no browser and no screen, so MessageBox.Show writes its text to standard output.
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// RoutedEventArgs here carries no OriginalSource, which Silverlight's sets to the object that
    /// raised the event.
    /// </summary>
    public class RoutedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// StartupEventArgs here has no InitParams, which in Silverlight holds the initialization
    /// parameters from the hosting page.
    /// </summary>
    public sealed class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            this.ExceptionObject = ex;
            this.Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// ResourceDictionary here is a plain Dictionary, unlike Silverlight's, which is a
    /// DependencyObject.
    /// </summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            this.Host = new SilverlightHost();
            this.Resources = new ResourceDictionary();
        }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; private set; }

        public ResourceDictionary Resources { get; private set; }

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Loads the XAML at the given resource address onto the component.
        /// </summary>
        /// <param name="component">The object that the XAML's root element stands for.</param>
        /// <param name="resourceLocator">The address, "/Assembly;component/File.xaml".</param>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        internal void OnStartup()
        {
            if (this.Startup != null)
            {
                this.Startup(this, new StartupEventArgs());
            }
        }

        internal void OnExit()
        {
            if (this.Exit != null)
            {
                this.Exit(this, EventArgs.Empty);
            }
        }

        internal bool OnUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception, false);
            if (this.UnhandledException != null)
            {
                this.UnhandledException(this, args);
            }
            return args.Handled;
        }
    }

    public sealed class Deployment
    {
        static Deployment()
        {
            Current = new Deployment();
        }

        internal Deployment()
        {
            this.Dispatcher = new Dispatcher();
        }

        public static Deployment Current { get; internal set; }

        public Dispatcher Dispatcher { get; private set; }
    }

    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        /// <summary>
        /// Gets the address that the application was loaded from.
        /// </summary>
        public Uri Source { get; internal set; }
    }
}
