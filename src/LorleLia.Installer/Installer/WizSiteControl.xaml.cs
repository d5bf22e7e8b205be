/*
 * Wizard page where the user marks SharePoint sites to install or remove. ListSites asks
 * DeploymentManager to load the sites matching the filter and builds one checkbox per site, tagged
 * with the state the site was listed in. Each click combines the checkbox state with that original
 * state into an action stored back in DeploymentManager.Sites. CheckNext then enables Next only
 * while some site has a pending Install or Uninstall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for WizSiteControl.xaml
    /// </summary>
    public partial class WizSiteControl : UserControl
    {
        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public ControlNavigation Navigation { get; set; }

        public WizSiteControl()
        {
            InitializeComponent();
            Navigation = new ControlNavigation();
            Navigation.Back = ControlNavigation.ProgressState.options;
            Navigation.EnableBack = true;
            Navigation.Next = ControlNavigation.ProgressState.environment;
            Navigation.EnableNext = false;  //only enabled once a site is marked for install or removal
        }

        public void SetControlValues()
        {
            if (SiteList.Items.Count == 0)  //keep the user's marks when coming back to this page
            {
                ListSites();
            }
        }

        #region ui events
        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            ListSites();
        }

        private void Site_Click(object sender, RoutedEventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            // Tag holds the listed state, not the current action, so toggling works both ways: a
            // site listed AlreadyInstalled becomes Uninstall when unchecked and AlreadyInstalled
            // again when rechecked, while a NotInstalled site toggles between Install and
            // NotInstalled.
            bool installed = (SharePointClient.SiteAction)box.Tag == SharePointClient.SiteAction.AlreadyInstalled;
            SharePointClient.SiteAction action;
            if (box.IsChecked.Value)
            {
                action = installed ? SharePointClient.SiteAction.AlreadyInstalled : SharePointClient.SiteAction.Install;
            }
            else
            {
                action = installed ? SharePointClient.SiteAction.Uninstall : SharePointClient.SiteAction.NotInstalled;
            }
            // The key is the checkbox text, which ListSites set from the same dictionary's key.
            DeploymentManager.Instance.Sites[(string)box.Content] = action;
            CheckNext();
        }
        #endregion

        private void ListSites()
        {
            SiteList.Items.Clear();
            Results.Text = string.Empty;
            // On a failed load the error text is shown and the results are cleared, but the list
            // is still built from whatever Sites holds.
            if (!DeploymentManager.Instance.LoadSites(Filter.Text))
            {
                Results.Text = DeploymentManager.Instance.GetResults();
                DeploymentManager.Instance.ClearResults();
            }

            foreach (KeyValuePair<string, SharePointClient.SiteAction> site in DeploymentManager.Instance.Sites)
            {
                CheckBox box = new CheckBox();
                box.Content = site.Key;
                box.Tag = site.Value;  //the site's state in the farm
                box.IsChecked = site.Value == SharePointClient.SiteAction.AlreadyInstalled;
                box.Click += Site_Click;
                SiteList.Items.Add(box);
            }
            CheckNext();
        }

        private void CheckNext()
        {
            // Checks every entry in Sites, not only the boxes on screen. The button events are
            // raised without a null check, so the host must subscribe to them before
            // SetControlValues first runs.
            Navigation.EnableNext = DeploymentManager.Instance.Sites.Values.Any(a => a == SharePointClient.SiteAction.Install || a == SharePointClient.SiteAction.Uninstall);
            if (Navigation.EnableNext)
            {
                this.EnableNextButton();
            }
            else
            {
                this.DisableNextButton();
            }
        }
    }
}
