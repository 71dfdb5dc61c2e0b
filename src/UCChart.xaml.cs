/*
 * Scatter chart control that fills its chart's first series with random points after its layout
 * root loads. A progress panel is shown, and a BackgroundWorker's work step queues
 * AssignDataSeries onto the UI thread through the Dispatcher, which sets the points and collapses
 * the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.DataVisualization.Charting;


using System.ComponentModel;
using System.Windows.Threading;
using System.Reflection.Emit;

namespace ChartingSolution
{
    public partial class UCChart : UserControl
    {
        /// <summary>
        /// Inclusive serial range for generated points; both stay zero with the parameterless
        /// constructor, giving one point.
        /// </summary>
        int _fromCount, _toCount;
        public UCChart()
        {
            InitializeComponent();
            
        }

        public UCChart(int fromCount,int toCount)
        {
            _fromCount = fromCount;
            _toCount = toCount;
            InitializeComponent();
        }

        private delegate void AssignDataSeriesDelegate(ScatterSeries series,StackPanel spPanelProgress);
        Random random = new Random(20110810);

        /// <summary>
        /// The range is read from _fromCount and _toCount, not from the arguments, so a control
        /// built with (1, 1000) gets 1000 points even when called with (1, 6000).
        /// </summary>
        private List<DataPoint> GenerateDataPoints(int from, int to)
        {
            List<DataPoint> dataPoints = new List<DataPoint>();
            for (int itemIndex = _fromCount; itemIndex <= _toCount; itemIndex++)
            {
                dataPoints.Add(new DataPoint() { SerialNumber = itemIndex, Value = random.NextDouble() / 2 });
            }
            return dataPoints;
        }

       
        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            CallAsync();
            
        }

    void CallAsync()
    {
        spPanelProgress.Visibility = Visibility.Visible;
        BackgroundWorker worker = new BackgroundWorker();
        worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        worker.RunWorkerAsync();
        
    }

    void worker_DoWork(object sender, DoWorkEventArgs e)
    {   
        // Series[0] must be a ScatterSeries or the cast throws; the delegate then runs on the UI
        // thread, where both generation and assignment happen.
        this.Dispatcher.BeginInvoke(new AssignDataSeriesDelegate(AssignDataSeries), new object[] { (ScatterSeries)scatterChart.Series[0], spPanelProgress });
    }

    private void AssignDataSeries(ScatterSeries series, StackPanel spPanelProgress)
    {
        // The progress panel, shown when the worker was started, is collapsed once the items are assigned.
        series.ItemsSource = GenerateDataPoints(1, 6000);
        spPanelProgress.Visibility = Visibility.Collapsed;
    }
    }
}
