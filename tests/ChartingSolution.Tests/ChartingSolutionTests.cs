using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using SilverlightPlugIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChartingSolution.Tests
{
    // The tests share the plug-in stand-in's state, so none runs in parallel with another.
    public class ChartingSolutionTests
    {
        /// <summary>
        /// Two platform newlines: the gap expected between a message and its details, as in "Save
        /// failed" + BlankLine + "Disk full".
        /// </summary>
        static readonly string BlankLine = Environment.NewLine + Environment.NewLine;

        [Fact]
        public void NavigationPagesShowTheirTitleAndText()
        {
            // The pages are built without PlugIn.Start, so these assertions rest on construction
            // alone.
            foreach (var (page, title) in new (Page, string)[] { (new Home(), "Home"), (new About(), "About") })
            {
                Assert.Equal(title, page.Title);
                Assert.Equal(title, ((TextBlock)page.FindName("HeaderText")).Text);
                Assert.Equal(title + " page content", ((TextBlock)page.FindName("ContentText")).Text);
            }
        }

        [Fact]
        public void StartShowsFourChartsOfAThousandPoints()
        {
            var app = PlugIn.Start(() => new App());

            var mainPage = Assert.IsType<MainPage>(app.RootVisual);
            var grid = Assert.IsType<Grid>(Assert.Single(((StackPanel)mainPage.FindName("MainPanel")).Children));
            // Together with the distinct-pairs check below, this expects a 2x2 layout with one
            // cell at each (row, column) pair.
            Assert.Equal(2, grid.RowDefinitions.Count(row => row.Height.IsAuto));
            Assert.Equal(2, grid.ColumnDefinitions.Count(column => column.Width.IsAuto));
            // An unset Grid.Row reads as null in the stub, so a cell with no row set counts as a
            // separate pair from one set to row 0.
            Assert.Equal(4, grid.Children.Select(cell => (cell.GetValue(Grid.RowProperty), cell.GetValue(Grid.ColumnProperty))).Distinct().Count());
            // Each cell must be a StackPanel holding exactly one UCChart; Assert.Single fails on
            // zero or several.
            var charts = grid.Children.Select(cell => Assert.IsType<UCChart>(Assert.Single(((StackPanel)cell).Children))).ToList();
            var first = ((ScatterSeries)charts[0].FindName("series1")).ItemsSource.Cast<DataPoint>().ToList();
            // Serial numbers run 1 to 1000 in order, and every value lies in [0, 0.5).
            Assert.Equal(Enumerable.Range(1, 1000), first.Select(point => point.SerialNumber));
            Assert.All(first, point => Assert.True(point.Value >= 0 && point.Value < 0.5));
            foreach (var chart in charts)
            {
                var points = ((ScatterSeries)chart.FindName("series1")).ItemsSource.Cast<DataPoint>();
                // Every chart, the first included, must carry the same values in the same order as
                // the first chart.
                Assert.Equal(first.Select(point => point.Value), points.Select(point => point.Value));
                // Start's Run has drained the queue by now, so each progress panel is expected to
                // be collapsed.
                Assert.Equal(Visibility.Collapsed, ((StackPanel)chart.FindName("spPanelProgress")).Visibility);
            }
            // A render pass comes between two UI thread calls: the one that loads a chart leaves its progress shown.
            var added = new UCChart(1, 1000);
            var progress = (StackPanel)added.FindName("spPanelProgress");
            var shown = Visibility.Collapsed;
            // The grid is already loaded, so adding the chart loads it within this same queued
            // call; shown captures the panel before any later queued call runs.
            mainPage.Dispatcher.BeginInvoke(new Action(() => { grid.Children.Add(added); shown = progress.Visibility; }));
            // Run keeps draining, including calls queued while it runs, and waits while an
            // operation counted by the synchronization context is under way.
            PlugIn.Run();
            Assert.Equal(Visibility.Visible, shown);
            Assert.Equal(Visibility.Collapsed, progress.Visibility);
        }

        [Fact]
        public void UnhandledErrorOpensErrorWindowThatOkCloses()
        {
            var app = PlugIn.Start(() => new App());
            var error = new InvalidOperationException("The chart data could not be read.");

            // The throw escapes the queued call inside Run, which hands it to the application's
            // UnhandledException handler; if that handler left Handled false, Run would rethrow it
            // out of this test.
            app.RootVisual.Dispatcher.BeginInvoke(new Action(() => throw error));
            PlugIn.Run();

            var window = Assert.IsType<ErrorWindow>(Assert.Single(PlugIn.Windows));
            // StackTrace is filled only because the exception was actually thrown, so the expected
            // text below holds a real trace.
            Assert.NotNull(error.StackTrace);
            Assert.Equal(error.Message + BlankLine + error.StackTrace, ((TextBox)window.FindName("ErrorTextBox")).Text);
            ((Button)window.FindName("OKButton")).PerformClick();
            // In the stub, only setting DialogResult removes a window from PlugIn.Windows, so the
            // click must end up setting it.
            Assert.Empty(PlugIn.Windows);
        }

        [Fact]
        public void ErrorWindowFormsFillTheErrorText()
        {
            static string Text(ErrorWindow window) => ((TextBox)window.FindName("ErrorTextBox")).Text;

            // A relative Uri gives the quoted page path after "Page not found: ".
            Assert.Equal("Page not found: \"/Missing.xaml\"", Text(new ErrorWindow(new Uri("/Missing.xaml", UriKind.Relative))));
            Assert.Equal("Save failed" + BlankLine + "Disk full", Text(new ErrorWindow("Save failed", "Disk full")));
            // Null inputs are expected to give empty text rather than an exception.
            Assert.Empty(Text(new ErrorWindow((Exception)null)));
            Assert.Empty(Text(new ErrorWindow((Uri)null)));
        }
    }
}
