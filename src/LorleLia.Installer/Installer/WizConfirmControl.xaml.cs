/*
 * Last wizard step before processing: it shows the list of actions the deployment manager will
 * carry out and sends Next on to processing. SetControlValues must run when the step is shown,
 * because it both fills the work list and picks the Back target.
 */
using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizConfirmControl.xaml
    /// </summary>
    public partial class WizConfirmControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public bool NextButtonEnabledByDefault
        {
            get
            {
                return true;
            }
        }

        public WizConfirmControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.creds;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.process;
            Navigation.EnableNext = false;
        }

        public void SetControlValues()
        {
            // Back returns to the step the user came from: options when arriving from there
            // directly, as the Remove path does, otherwise the credentials step.
            if (Navigation.Previous == ControlNavigation.ProgressState.options)
            {
                Navigation.Back = ControlNavigation.ProgressState.options;
            }
            else
            {
                Navigation.Back = ControlNavigation.ProgressState.creds;
            }

            //set the final part of the control content:text indicating what actions are required
            WorkList.Text = DeploymentManager.Instance.GetWorkList();
        }
    }
}
