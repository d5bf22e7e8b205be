/*
 * Environment step: the choice in the Environment combo box is written to the deployment settings
 * as the item's text, and Next is enabled once any choice exists. SetControlValues repeats the
 * selection-changed logic, so returning to this step with a choice already made enables Next
 * again.
 */
using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    public partial class WizEnvControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizEnvControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.sites;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.proxy;
            Navigation.EnableNext = false;  //only enabled if user makes selection
        }

        public void SetControlValues()
        {
            // A SelectedIndex of -1 means nothing is chosen yet, so neither the setting nor the
            // Next button is touched.
            if (Environment.SelectedIndex != -1)
            {
                this.EnableNextButton();
                System.Windows.Controls.ComboBoxItem cbi = Environment.SelectedItem as System.Windows.Controls.ComboBoxItem;
                DeploymentManager.Instance.Settings.Environment = (string)cbi.Content;
            }
        }

        #region ui events
        private void sourceViewModeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.EnableNextButton();
            System.Windows.Controls.ComboBoxItem cbi = Environment.SelectedItem as System.Windows.Controls.ComboBoxItem;
            DeploymentManager.Instance.Settings.Environment = (string)cbi.Content;
        }
        #endregion
    }
}
