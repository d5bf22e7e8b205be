/*
 * First wizard step: checks that the installer runs on a farm server, under a farm administrator,
 * and in a process holding the Windows Administrators role. SetControlValues gathers one message
 * for each failed check, shows them all in IntroText and turns off Next. When every check passes,
 * the intro text is left as it is and Next stays enabled.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Text;

namespace DocuSign.Integration.LorleLia.Installer
{
    public partial class WizIntroControl : System.Windows.Controls.UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizIntroControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.undefined;
            Navigation.EnableBack = false;
            Navigation.Next = ControlNavigation.ProgressState.options;
            Navigation.EnableNext = true;  //always can go to the next step in the Options
        }

        #region ui processing

        /// <summary>
        /// Returns false when no current identity is available; otherwise checks the built-in
        /// Administrators role, which under UAC holds only for an elevated process.
        /// </summary>
        public static bool IsSystemAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            if (id != null)
            {
                WindowsPrincipal p = new WindowsPrincipal(id);
                return p.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            return false;
        }
        #endregion

        public void SetControlValues()
        {
            StringBuilder sb = new StringBuilder();
            if (!DeploymentManager.Instance.CheckForFarm())  //only run on a farm, not allowed to remotely install  
            {
                sb.AppendLine("This application must be run from a Farm server. It cannot be run remotely.");
                sb.AppendLine();
                Navigation.EnableNext = false;
            }
            else
            {
                // Only checked when a farm was found, so a missing farm yields a single farm
                // message.
                if (!DeploymentManager.Instance.IsFarmAdmin())  //only users with Farm administrator can run...
                {
                    sb.AppendLine("Current user is not a Farm administrator");
                    sb.AppendLine();
                    Navigation.EnableNext = false;
                }
            }
            // Checked whatever the farm result, so several messages can appear together.
            if (!IsSystemAdmin())   //user is not sys admin  
            {
                sb.AppendLine("Current user is not an system admin, or the app was not launch using 'Run as Administrator'");
                Navigation.EnableNext = false;
            }

            if (sb.Length > 0)
            {
                IntroText.Text = sb.ToString();
            }
        }
    }
}
