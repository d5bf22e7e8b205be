/*
 * Runs the deployment on a background thread and streams each ProgressLog line into the Log box,
 * then raises Finished on the UI thread. SetControlValues subscribes ShowLine before it starts the
 * worker, so no line written during Run is missed. ShowLine goes through the Dispatcher because
 * Written fires on the thread that wrote the line. Done removes the subscription and hands control
 * back to the host; Finished has no null check, so a handler must be attached before the run ends.
 */
using System;
using System.Threading;
using System.Windows.Input;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizProcessingControl.xaml
    /// </summary>
    public partial class WizProcessingControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;
        public event Action Finished;

        public ControlNavigation Navigation { get; set; }

        public WizProcessingControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.undefined;
            Navigation.EnableBack = false;
            Navigation.Next = ControlNavigation.ProgressState.results;
            Navigation.EnableNext = false;  //MainWindow moves on when Finished is raised
        }

        public void SetControlValues()
        {
            //run the chosen action on a worker thread, showing the log as it grows
            Mouse.OverrideCursor = Cursors.Wait;
            ProgressLog.Instance.Written += ShowLine;
            Thread worker = new Thread(() =>
            {
                DeploymentManager.Instance.Run();
                // Written runs ShowLine synchronously inside Write, so every line's BeginInvoke is
                // queued before this one at the same priority, and all lines are appended before
                // Done runs.
                Dispatcher.BeginInvoke(new Action(Done));
            });
            // A background thread does not keep the process alive if the window is closed mid-run.
            worker.IsBackground = true;
            worker.Start();
        }

        private void ShowLine(string line)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Log.AppendText(line + System.Environment.NewLine);
                Log.ScrollToEnd();
            }));
        }

        private void Done()
        {
            ProgressLog.Instance.Written -= ShowLine;
            this.Finished();
        }
    }
}
