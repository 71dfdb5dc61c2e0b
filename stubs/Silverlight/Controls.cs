// Stand-in for Silverlight's System.Windows.Controls and the SDK's ChildWindow and navigation Page.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Navigation;
using SilverlightPlugIn;

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;
        internal UIElementCollection(FrameworkElement owner) { this.owner = owner; }

        /// <summary>
        /// Only insertion loads a child that joins a loaded panel; replacing an item through the
        /// indexer or removing one neither loads nor unloads it, and there is no Unloaded event,
        /// unlike Silverlight, which raises Loaded and Unloaded in these cases too.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            owner.Attach(item);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        internal override IEnumerable VisualChildren => Children;
        internal override void AddChild(object child) => Children.Add((UIElement)child);
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class RowDefinition
    {
        public GridLength Height { get; set; }
    }

    public class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = new DependencyProperty(typeof(int));
        public static readonly DependencyProperty ColumnProperty = new DependencyProperty(typeof(int));
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class Border : FrameworkElement
    {
        UIElement child;
        public UIElement Child { get => child; set => Attach(child = value); }
        internal override IEnumerable VisualChildren => new[] { child };
        internal override void AddChild(object child) => Child = (UIElement)child;
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public TextWrapping TextWrapping { get; set; }
    }

    public class Control : FrameworkElement { }

    public class ContentControl : Control
    {
        object content;
        public object Content { get => content; set => Attach(content = value); }
        /// <summary>
        /// Content that is not a DependencyObject, such as a string on a Button, never reaches the
        /// visual tree here because VisualTreeHelper drops it; Silverlight shows such content
        /// through a generated TextBlock.
        /// </summary>
        internal override IEnumerable VisualChildren => new[] { content };
        internal override void AddChild(object child) => Content = child;
    }

    public class UserControl : Control
    {
        UIElement content;
        protected UIElement Content { get => content; set => Attach(content = value); }
        internal override IEnumerable VisualChildren => new[] { content };
        internal override void AddChild(object child) => Content = (UIElement)child;
    }

    public class ScrollViewer : ContentControl { }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public TextWrapping TextWrapping { get; set; }
        public bool IsReadOnly { get; set; }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
    }

    public class ProgressBar : Control
    {
        public bool IsIndeterminate { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>Stands in for the user's click on the button: raises Click.</summary>
        public void PerformClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class ChildWindow : ContentControl
    {
        bool? dialogResult;
        public string Title { get; set; }

        /// <summary>Setting the result closes the window.</summary>
        public bool? DialogResult
        {
            get => dialogResult;
            set { dialogResult = value; PlugIn.Windows.Remove(this); }
        }

        public void Show()
        {
            PlugIn.Windows.Add(this);
            Load();
        }
    }

    public class Page : UserControl
    {
        public string Title { get; set; }
        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    using System.Windows.Data;

    public interface ISeries { }

    public class Chart : Control
    {
        public Collection<ISeries> Series { get; } = new Collection<ISeries>();
        internal override IEnumerable VisualChildren => Series;
        internal override void AddChild(object child) => Series.Add((ISeries)child);
    }

    public class ScatterSeries : Control, ISeries
    {
        public IEnumerable ItemsSource { get; set; }
        public Binding IndependentValueBinding { get; set; }
        public Binding DependentValueBinding { get; set; }
    }
}
