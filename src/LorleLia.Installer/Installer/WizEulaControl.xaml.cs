/*
 * Licence agreement step: the Next button follows the Agree check box, enabled when it is ticked
 * and disabled when it is not. EulaCheck runs on each click and also from SetControlValues when
 * the step is shown, so a box already ticked on a return visit enables Next again.
 */
using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizEulaControl.xaml
    /// </summary>
    public partial class WizEulaControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public bool NextButtonEnabledByDefault
        {
            get
            {
                // Next starts disabled until the agreement is accepted.
                return false;
            }
        }

        public ControlNavigation Navigation { get; set; }

        public WizEulaControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.intro;
            Navigation.EnableBack = true;
            Navigation.EnableNext = false;
            Navigation.Next = ControlNavigation.ProgressState.options;
            
        }

        public void SetControlValues()
        {
            //button enable/disable on load
            EulaCheck();
        }

        #region ui events
        private void CheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EulaCheck();
        }

        /// <summary>
        /// Only raises the events; Navigation.EnableNext keeps the false value set in the
        /// constructor.
        /// </summary>
        private void EulaCheck()
        {
            bool IsChecked = Agree.IsChecked.Value;     //Read the check box value when the user clicks the check box

            if (IsChecked)
            {
                this.EnableNextButton();
            }
            else
            {
                this.DisableNextButton();
            }
        }
        #endregion
    }
}
