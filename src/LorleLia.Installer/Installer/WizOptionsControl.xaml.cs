/*
 * Options step: three radio buttons choose the deployment action stored in
 * DeploymentManager.DoThis and also redirect Navigation.Next. Install goes on to site selection,
 * Upgrade to the environment step and Remove straight to confirmation, so the wizard's path
 * depends on the last button clicked.
 */
using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    public partial class WizOptionsControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizOptionsControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.intro;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.sites;
            Navigation.EnableNext = true;   //default value
            // Install is preselected to match the initial Next target of sites.
            Deploy.IsChecked = true;   //default option
        }

        /// <summary>
        /// Called when the step is shown, so both option labels carry the version that
        /// GetWspVersion returns.
        /// </summary>
        public void SetControlValues()
        {
            //Update file Version Info on the radio buttons options

            Deploy.Content = string.Format("Install version {0} to SharePoint sites", 
                                            DeploymentManager.Instance.GetWspVersion());
            Update.Content = string.Format("Upgrade current install of DocuSign for SharePoint 2013 to version {0}",
                                            DeploymentManager.Instance.GetWspVersion());
            
        }

        private void Remove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DeploymentManager.Instance.DoThis = DeploymentManager.DeploymentAction.Remove;
            // Remove skips the site, environment and credential steps; the confirm step's Back
            // then returns here.
            Navigation.Next = ControlNavigation.ProgressState.confirm;
        }

        private void Deploy_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DeploymentManager.Instance.DoThis = DeploymentManager.DeploymentAction.Install;
            Navigation.Next = ControlNavigation.ProgressState.sites;
        }

        private void Update_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DeploymentManager.Instance.DoThis = DeploymentManager.DeploymentAction.Update;
            Navigation.Next = ControlNavigation.ProgressState.environment;

        }
    }
}
