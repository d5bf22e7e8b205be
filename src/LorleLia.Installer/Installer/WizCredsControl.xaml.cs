/*
 * Credentials step of the wizard: the user either verifies an existing account's email and
 * password or switches to a form that creates a new account. Both paths validate input locally,
 * call the shared DeploymentManager instance, show its result text on failure and clear its
 * results afterwards. On success the step records the email in the manager's settings, raises
 * EnableNextButton and sets Navigation.EnableNext. When a login returns several accounts, Next
 * stays disabled until one is picked in the selection grid.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DocuSign.Integrations.Client;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizCredsControl.xaml
    /// </summary>
    public partial class WizCredsControl : UserControl
    {
        const string EmailPattern = @"[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\.)+[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?";
        /// <summary>
        /// Anchored with ^ and $ and repeated {6,}, so the whole password must be six or more
        /// characters from the listed set; a five-character password fails.
        /// </summary>
        const string PasswordPattern = @"^[a-zA-Z0-9\-+\?\*\$\[\]\^\.\\\\\(\)\|`~!@#%&_=\{\}:;&quot;',/]{6,}$";
        
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizCredsControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.proxy;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.confirm;
            Navigation.EnableNext = false;
        }
        
        public void SetControlValues()
        {
            //values are output by user interactions with the control, nothing to input
        }
        
        #region ui events

        /// <summary>
        /// Swaps the credentials grid for the account-creation grid; Back_Click swaps them back.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Content.Visibility = System.Windows.Visibility.Hidden;
            Create.Visibility = System.Windows.Visibility.Visible;
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Content.Visibility = Visibility.Visible;
            Create.Visibility = Visibility.Hidden;
        }

        private void CredsAgree_Click(object sender, RoutedEventArgs e)
        {
            VerifyCredsButton.IsEnabled = CredsAgree.IsChecked.Value;  //Read the check box value when the user clicks the check box
        }

        private void ProvisionAgree_Click(object sender, RoutedEventArgs e)
        {
            ProvisionButton.IsEnabled = ProvisionAgree.IsChecked.Value;  //Enable provision buttons when checked
        }
        
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            //open the License agreement
            try {System.Diagnostics.Process.Start("https://www.vendor.example/company/terms-and-conditions/web");} catch {}
        }

        /// <summary>
        /// The wait cursor set at the start is reset to the arrow on every exit path, including the
        /// early return for a single account.
        /// </summary>
        private void VerifyCredsButton_Click(object sender, RoutedEventArgs e)
        {
            //verify Credentials provided
            Mouse.OverrideCursor = Cursors.Wait;

            Results.Text = string.Empty;
            // Clearing first keeps error text from an earlier attempt out of this attempt's
            // result.
            DeploymentManager.Instance.ClearResults();

            if (ValidateLoginControls())
            {
                if (DeploymentManager.Instance.VerifyLogin(Email.Text, Password.Password))
                {
                    // With several accounts the user must choose one, so control falls through to
                    // the default disable below and Next stays off until AccountSelect_Click runs.
                    if (DeploymentManager.Instance.Logins.Count > 1)  //check if more than one set of account credentials
                    {
                        //hide content, show selection grid
                        Content.Visibility = Visibility.Hidden;
                        Multiple.Visibility = Visibility.Visible;

                        //populate the account select combo box control
                        AccountNames.Items.Clear();
                        foreach (LoginAccount l in DeploymentManager.Instance.Logins)
                        {
                            ComboBoxItem item = new ComboBoxItem();
                            // The LoginAccount is kept in Tag so AccountSelect_Click can read it
                            // back from the chosen item.
                            item.Tag = l;
                            item.Content = "Account: " + l.AccountId + " - " + l.UserName;
                            AccountNames.Items.Add(item);

                        }
                        // Preselecting the first entry gives AccountSelect_Click a valid index to
                        // read.
                        AccountNames.SelectedIndex = 0;
                    }
                    else
                    {
                        //only one user login was returned
                        Results.Text = "Email and Password have been verified";
                        DeploymentManager.Instance.ClearResults();
                        DeploymentManager.Instance.Settings.Email = Email.Text;
                        this.EnableNextButton();
                        Navigation.EnableNext = true;

                        Mouse.OverrideCursor = Cursors.Arrow;
                        // Returning here skips the default disable that every other outcome
                        // reaches.
                        return;
                    }
                }
                else
                {
                    Results.Text = DeploymentManager.Instance.GetResults();   //Result is error output in GetResults()
                    DeploymentManager.Instance.ClearResults();
                }
            }

            //default disable the Next Button
            this.DisableNextButton();
            // Reached on failed validation, a failed login, or several accounts still awaiting a
            // choice.
            Navigation.EnableNext = false;
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Creates a new account from the provisioning form. On success it enables Next the same
        /// way a verified login does; on failure it shows the manager's error text. Unlike the
        /// login path, it does not raise DisableNextButton when creation fails.
        /// </summary>
        private void ProvisionButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ProvisionResults.Text = string.Empty;
            DeploymentManager.Instance.ClearResults();

            if (ValidateProvisionControls())
            {
                bool success = DeploymentManager.Instance.ProvisionAccount(Company.Text, FirstName.Text, LastName.Text, ProvEmail.Text, ProvPassword.Password);
                if (success)
                {
                    ProvisionResults.Text = "Account created";
                    DeploymentManager.Instance.Settings.Email = ProvEmail.Text;
                    DeploymentManager.Instance.ClearResults();
                    this.EnableNextButton();
                    Navigation.EnableNext = true;
                }
                else
                {
                    ProvisionResults.Text = DeploymentManager.Instance.GetResults();   //Result is error output in GetResults()
                    DeploymentManager.Instance.ClearResults();
                }
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Stops at the first failing check, so only one message is shown, in this order: missing
        /// fields, then email shape, then password pattern.
        /// </summary>
        private bool ValidateLoginControls()
        {
            if (string.IsNullOrWhiteSpace(Email.Text) || string.IsNullOrWhiteSpace(Password.Password))
            {
                Results.Text = "Email and Password are required";
                return false;
            }
            else if (!IsMatch(EmailPattern, Email.Text))
            {
                Results.Text = "Not a valid email address";
                return false;
            }
            else if (!IsMatch(PasswordPattern, Password.Password))
            {
                Results.Text = "Password must be at least 6 characters long, cannot contain the characters < or >";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Unlike ValidateLoginControls, runs every check and collects all the messages. For
        /// example, an empty email adds both "Email is required" and "Not a valid email address".
        /// The form counts as valid only when no message was added.
        /// </summary>
        private bool ValidateProvisionControls()
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrWhiteSpace(Company.Text))
            {
                sb.AppendLine("Company name is required");
            }
            if (string.IsNullOrWhiteSpace(FirstName.Text))
            {
                sb.AppendLine("First name is required");
            }
            if (string.IsNullOrWhiteSpace(LastName.Text))
            {
                sb.AppendLine("Last name is required");
            }
            if (string.IsNullOrWhiteSpace(ProvEmail.Text))
            {
                sb.AppendLine("Email is required");
            }
            if (string.IsNullOrWhiteSpace(ProvPassword.Password))
            {
                sb.AppendLine("Password is required");
            }
            if (string.IsNullOrWhiteSpace(ConfirmPassword.Password))
            {
                sb.AppendLine("Confirmation password is required");
            }

            if (!IsMatch(EmailPattern, ProvEmail.Text))
            {
                sb.AppendLine("Not a valid email address");
            }
            if (ProvPassword.Password != ConfirmPassword.Password)
            {
                sb.AppendLine("Passwords do not match");
            }
            if (!IsMatch(PasswordPattern, ProvPassword.Password))
            {
                sb.AppendLine("Password must be at least 6 characters long, cannot contain the characters < or >");
            }
            ProvisionResults.Text = sb.ToString();
            return sb.Length == 0;
        }

        /// <summary>
        /// Builds a new Regex from the pattern on each call and tests the text with Regex.IsMatch.
        /// </summary>
        private bool IsMatch(string pattern, string text)
        {
            Regex regex = new Regex(pattern);
            return regex.IsMatch(text);
        }

        /// <summary>
        /// Records the account chosen in the selection grid, finishes verification the same way the
        /// single-account path does, and returns to the credentials grid. The email is taken from
        /// the login form.
        /// </summary>
        private void AccountSelect_Click(object sender, RoutedEventArgs e)
        {
            int index = AccountNames.SelectedIndex;
            ComboBoxItem s = AccountNames.Items[index] as ComboBoxItem;
            // Tag holds the LoginAccount stored when VerifyCredsButton_Click filled the combo box.
            LoginAccount l = (LoginAccount)s.Tag;

            //User choices have been chosen, record and change view and the next button
            DeploymentManager.Instance.Settings.Email = Email.Text;
            DeploymentManager.Instance.SelectAccount(l);
            Results.Text = "Email and Password have been verified";
            DeploymentManager.Instance.ClearResults();
            this.EnableNextButton();
            Navigation.EnableNext = true;

            //show the credentials grid again, hide the click grid
            Content.Visibility = Visibility.Visible;
            Multiple.Visibility = Visibility.Hidden;
            return;
        }


        #endregion
    }
}
