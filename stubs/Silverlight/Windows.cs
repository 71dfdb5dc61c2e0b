// Stand-in for Silverlight's System.Windows core: dependency objects, elements, Loaded, the application.
using System.Collections;
using System.Windows.Threading;

namespace System.Windows
{
    public sealed class DependencyProperty
    {
        internal DependencyProperty(Type propertyType) { PropertyType = propertyType; }
        internal Type PropertyType { get; }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        public Dispatcher Dispatcher { get; } = Dispatcher.Current;
        /// <summary>
        /// An unset property reads as null here, unlike Silverlight, which returns the property's
        /// default, 0 for Grid.Row and Grid.Column; so an element with no row set prints no row and
        /// differs from one set to 0.
        /// </summary>
        public object GetValue(DependencyProperty property) => values.TryGetValue(property, out var value) ? value : null;
        public void SetValue(DependencyProperty property, object value) => values[property] = value;
    }

    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum TextWrapping { NoWrap, Wrap }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class FrameworkElement : UIElement
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        bool loaded;
        public event RoutedEventHandler Loaded;
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>
        /// Only names registered on this very element are found, which XamlLoader does for a
        /// component's root; Silverlight searches the element's whole XAML namescope, so FindName
        /// there also works on an inner element.
        /// </summary>
        public object FindName(string name) => names.TryGetValue(name, out var element) ? element : null;
        internal void RegisterName(string name, object element) => names[name] = element;
        internal virtual IEnumerable VisualChildren => Array.Empty<object>();
        internal virtual void AddChild(object child) => throw new InvalidOperationException(GetType().Name + " takes no content");

        // An element that joins a loaded element joins the live tree and is loaded with everything under it.
        internal void Attach(object child)
        {
            if (loaded) (child as FrameworkElement)?.Load();
        }

        internal void Load()
        {
            if (loaded) return;
            loaded = true;
            foreach (var child in VisualChildren.OfType<FrameworkElement>().ToList()) child.Load();
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public struct GridLength
    {
        public static GridLength Auto => new GridLength { IsAuto = true };
        public bool IsAuto { get; private set; }
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path) { Path = path; }
        public string Path { get; }
    }

    public class StartupEventArgs : EventArgs { }
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public event StartupEventHandler Startup;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }
        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);
        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path) { Path = new PropertyPath(path); }
        public PropertyPath Path { get; set; }
    }
}

namespace System.Windows.Media
{
    public static class VisualTreeHelper
    {
        public static int GetChildrenCount(DependencyObject reference) => Children(reference).Count;
        public static DependencyObject GetChild(DependencyObject reference, int childIndex) => Children(reference)[childIndex];
        static List<DependencyObject> Children(DependencyObject reference) => ((FrameworkElement)reference).VisualChildren.OfType<DependencyObject>().ToList();
    }
}

// These namespaces are only named by using lines.
namespace System.Windows.Documents { internal class NamespaceMarker { } }
namespace System.Windows.Ink { internal class NamespaceMarker { } }
namespace System.Windows.Media.Animation { internal class NamespaceMarker { } }
