/*
 * Last wizard page: it shows the full deployment log with both navigation buttons turned off.
 */
using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizResultsControl.xaml
    /// </summary>
    public partial class WizResultsControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizResultsControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.undefined;
            Navigation.EnableBack = false;
            Navigation.Next = ControlNavigation.ProgressState.undefined;
            Navigation.EnableNext = false;  //last page: only Exit
        }

        public void SetControlValues()
        {
            // Replaces the text with a snapshot of every line ProgressLog holds when the page is
            // shown, rather than appending.
            Log.Text = ProgressLog.Instance.Text;
        }
    }
}
