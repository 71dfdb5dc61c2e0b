/*
 * Once loaded, builds the main view: a two-by-two grid, added to MainPanel, where each auto-sized
 * cell holds a stack panel with one chart covering serial numbers 1 to 1000. Also defines the
 * point type the charts are filled with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ChartingSolution
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Fixed seed, so every run draws the same sequence of values.
        /// </summary>
        Random random = new Random(20110810);
        public MainPage()
        {
            InitializeComponent();
        }

        void AssignDataSeries()
        {
        }

        /// <summary>
        /// Returns one point per serial number from from to to inclusive, each valued in [0, 0.5);
        /// from 1 to 3 gives three points.
        /// </summary>
        private List<DataPoint> GenerateDataPoints(int from, int to)
        {
            List<DataPoint> dataPoints = new List<DataPoint>();
            for (int itemIndex = from; itemIndex <= to; itemIndex++)
            {
                dataPoints.Add(new DataPoint() { SerialNumber = itemIndex, Value = random.NextDouble() / 2 });
            }
            return dataPoints;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadCharts();            
        }

        void LoadCharts()
        {
            // Two rows by two columns, so the nested loop below creates four charts.
            int counter_i = 2; int counter_j = 2;
            Grid grid = new Grid();
            for(int i=0;i<counter_i;i++)
            {
                RowDefinition rowDef = new RowDefinition();
                rowDef.Height = GridLength.Auto;
                grid.RowDefinitions.Add(rowDef);
            }

            for (int i = 0; i < counter_j; i++)
            {
                ColumnDefinition colDef = new ColumnDefinition();
                colDef.Width = GridLength.Auto;
                grid.ColumnDefinitions.Add(colDef);
            }


            for (int i = 0; i < counter_i; i++)
            {
                for (int j = 0; j < counter_j; j++)
                {
                    StackPanel sp = new StackPanel();                    
                    sp.Orientation = Orientation.Vertical;                   
                    // These attached values place the panel in cell (i, j); without them every
                    // panel would land in cell (0, 0).
                    sp.SetValue(Grid.RowProperty, i);
                    sp.SetValue(Grid.ColumnProperty, j);
                    UCChart chart = new UCChart(1, 1000);
                    sp.Children.Add(chart);
                    grid.Children.Add(sp);
                }
            }

            MainPanel.Children.Add(grid);


        }
    }

    public class DataPoint
    {
        public int SerialNumber { get; set; }
        public double Value { get; set; }
    }  
}
