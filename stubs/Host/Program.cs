// Stand-in for the page that hosts the Silverlight plug-in: starts ChartingSolution.App through the plug-in
// stand-in, then prints the screen as text, the visual tree from the RootVisual and then each open ChildWindow.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using System.Windows.Media;
using SilverlightPlugIn;

var app = PlugIn.Start(() => new ChartingSolution.App());
Print(app.RootVisual, 0);
foreach (var window in PlugIn.Windows) Print(window, 0);

static void Print(DependencyObject element, int depth)
{
    var line = new List<string> { new string(' ', 2 * depth) + element.GetType().Name };
    if (element is FrameworkElement { Name: not null } named) line.Add(named.Name);
    if (element.GetValue(Grid.RowProperty) is int row) line.Add("row " + row);
    if (element.GetValue(Grid.ColumnProperty) is int column) line.Add("column " + column);
    if (element is UIElement { Visibility: Visibility.Collapsed }) line.Add("Collapsed");
    if (element is TextBlock block) line.Add("\"" + block.Text + "\"");
    if (element is TextBox box) line.Add("\"" + box.Text + "\"");
    if (element is ChildWindow window) line.Add("Title \"" + window.Title + "\"");
    if (element is ScatterSeries series)
    {
        var points = series.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        line.Add(points.Count + " points");
        if (points.Count > 0) line.Add("first " + Point(series, points[0]) + " last " + Point(series, points[^1]));
    }
    Console.WriteLine(string.Join(" ", line));
    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) Print(VisualTreeHelper.GetChild(element, i), depth + 1);
}

static string Point(ScatterSeries series, object point) =>
    "(" + Read(point, series.IndependentValueBinding) + ", " + Read(point, series.DependentValueBinding) + ")";

static object Read(object point, Binding binding) => point.GetType().GetProperty(binding.Path.Path).GetValue(point);
