/*
 * Optional proxy page between the environment and credentials pages; it writes whatever the user
 * types straight into the shared DeploymentManager settings.
 */
using System;
using System.Windows;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizProxyControl.xaml
    /// </summary>
    public partial class WizProxyControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizProxyControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.environment;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.creds;
            Navigation.EnableNext = true;  //a proxy is optional
        }

        public void SetControlValues()
        {
            //values are output by user interactions with the control, nothing to input
        }

        #region ui events
        private void Proxy_Changed(object sender, RoutedEventArgs e)
        {
            // The handler ignores which field raised it and copies all three, so the settings
            // always match the page as a whole; empty boxes are stored as empty strings, not null.
            DeploymentManager.Instance.Settings.ProxyUrl = ProxyUrl.Text;
            DeploymentManager.Instance.Settings.ProxyUser = ProxyUser.Text;
            DeploymentManager.Instance.Settings.ProxyPassword = ProxyPassword.Password;
        }
        #endregion
    }
}
