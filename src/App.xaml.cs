using System.Windows;
using System.Windows.Controls;

namespace ChartingSolution
{
	public partial class App : Application
	{
		public App()
		{
			// Both handlers are attached before InitializeComponent, so errors raised while
			// loading App.xaml also reach the unhandled-exception handler.
			this.Startup += this.Application_Startup;
			this.UnhandledException += this.Application_UnhandledException;

			InitializeComponent();
		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			// MainPage is the only root visual; it builds the chart grid itself once it loads.
			this.RootVisual = new MainPage();
		}

		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			// If the application is running outside of the debugger, report the exception using
			// a ChildWindow control.
			if (!System.Diagnostics.Debugger.IsAttached)
			{
				// NOTE: This will allow the application to continue running after an exception has been thrown
				// but not handled. 
				e.Handled = true;
                // The dialog appears only when no debugger is attached, so under a debugger the
                // exception still breaks normally.
                ErrorWindow errorWindow = new ErrorWindow(e.ExceptionObject);
                errorWindow.Show();
			}
		}
	}
}
