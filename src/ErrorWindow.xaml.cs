using System;
using System.Windows;
using System.Windows.Controls;

namespace ChartingSolution
{
    public partial class ErrorWindow : ChildWindow
    {
        //Exception-based constructor
        public ErrorWindow(Exception e)
        {
             InitializeComponent();
            
             //Show the exception message and stack trace in the ErrorTextBox control
             if (e != null)        
             {
                // The message and the stack trace are separated by one blank line so the trace
                // starts on its own line in the wrapped, read-only box.
                ErrorTextBox.Text = e.Message + System.Environment.NewLine + System.Environment.NewLine + e.StackTrace;
             }
        }
        
        //URI-based constructor (for invalid pages)
        public ErrorWindow(Uri uri)
        {
             InitializeComponent();
            
             //Show the navigation error in the ErrorTextBox control
             if (uri != null)   
             {
                // The URI is wrapped in quotes so empty or space-padded addresses can still be
                // seen.
                ErrorTextBox.Text = "Page not found: \"" + uri.ToString() + "\"";
             }
        }
        
        //Generic string-based constructor
        public ErrorWindow(string message, string details)
        {
             // Unlike the other constructors, this one has no null check; a null message or
             // details simply adds nothing to the text.
             InitializeComponent();

             //Show the message and details in the ErrorTextBox control
             ErrorTextBox.Text = message + System.Environment.NewLine + System.Environment.NewLine + details;
        }

        //Click handler for the OK button
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the ChildWindow.
            this.DialogResult = true;
        }
    }
}
