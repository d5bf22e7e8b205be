/*
 * Drives a step-by-step installer wizard in a WPF window. Two parallel lists, progressPages and
 * progressImages, are indexed by the integer value of the current ProgressState, so each step's
 * page and its arrow image share one index. The button handlers ask the current page, through
 * dynamic calls, for its Navigation.Next or Navigation.Back state. They then swap that page into
 * contentGrid, call its SetControlValues and copy its EnableNext and EnableBack flags onto the
 * buttons. Pages can also toggle the Next button through events, and the processing page's
 * Finished event moves the wizard to its final step.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Arrow images, one per step, looked up by (int)state; their order must match
        /// progressPages.
        /// </summary>
        private List<Image> progressImages = new List<Image>();
        /// <summary>
        /// Wizard pages looked up by (int)state; each must expose SetControlValues() and a
        /// Navigation object, because callers reach them through dynamic and a missing member fails
        /// only at run time.
        /// </summary>
        private List<UserControl> progressPages = new List<UserControl>();

        /// <summary>
        /// Current step; every handler reads it to pick the page whose Navigation decides the next
        /// step.
        /// </summary>
        private ControlNavigation.ProgressState state = ControlNavigation.ProgressState.intro;

        //These pages NEED TO BE in the same order as the progression/state enum.

        private WizIntroControl intro = new WizIntroControl();
        /// <summary>
        /// Each page is created once and reused, so whatever a page holds stays in place when the
        /// user moves back and forth.
        /// </summary>
        private WizEnvControl env = new WizEnvControl();
        private WizCredsControl creds = new WizCredsControl();
        private WizProxyControl proxy = new WizProxyControl();
        private WizSiteControl site = new WizSiteControl();
        private WizConfirmControl confirm = new WizConfirmControl();
        private WizProcessingControl proc = new WizProcessingControl();
        private WizResultsControl results = new WizResultsControl();
        private WizEulaControl eula = new WizEulaControl();
        private WizOptionsControl options = new WizOptionsControl();

        public MainWindow()
        {
            // Must run first: the named XAML elements used below, such as introImage and
            // nextButton, are not assigned until it does.
            InitializeComponent();
            // Dynamically resize the nav items to keep them centered and evely spaced.
            SetNavPanelGrid();

            // Setup the event handlers for all the wizard panels to allow us to know when we can proceed or not.
            intro.EnableNextButton += () => EnableNextButton();
            // Pages report their own validity through these events, so the Next button can change
            // while a page stays on screen.
            intro.DisableNextButton += () => DisableNextButton();
            options.EnableNextButton += () => EnableNextButton();
            options.DisableNextButton += () => DisableNextButton();
            env.EnableNextButton += () => EnableNextButton();
            env.DisableNextButton += () => DisableNextButton();

            creds.EnableNextButton += () => EnableNextButton();
            creds.DisableNextButton += () => DisableNextButton();
            
            proxy.EnableNextButton += () => EnableNextButton();
            proxy.DisableNextButton += () => DisableNextButton();

            site.EnableNextButton += () => EnableNextButton();
            site.DisableNextButton += () => DisableNextButton();

            confirm.EnableNextButton += () => EnableNextButton();
            confirm.DisableNextButton += () => DisableNextButton();

            proc.EnableNextButton += () => EnableNextButton();
            proc.DisableNextButton += () => DisableNextButton();
            
            results.EnableNextButton += () => EnableNextButton();
            results.DisableNextButton += () => DisableNextButton();

            //populate the in order lists.
            progressImages.Add(introImage);
            // Index 1 belongs to the license step, matching eula at index 1 in progressPages.
            progressImages.Add(licenseImage);
            progressImages.Add(optionImage);
            progressImages.Add(siteImage);
            progressImages.Add(environmentImage);
            progressImages.Add(proxyImage);
            progressImages.Add(credsImage);
            progressImages.Add(confirmImage);
            progressImages.Add(processImage);
            progressImages.Add(resultsImage);

            // Raised by the processing page; the handler moves the wizard past processing without
            // any button click.
            proc.Finished += () => FinishedProcessing();

            // Order here gives intro index 0, eula 1, options 2, site 3, env 4, proxy 5, creds 6,
            // confirm 7, proc 8 and results 9.
            progressPages.Add(intro);
            progressPages.Add(eula);
            progressPages.Add(options);
            progressPages.Add(site);
            progressPages.Add(env);
            progressPages.Add(proxy);
            progressPages.Add(creds);
            progressPages.Add(confirm);
            progressPages.Add(proc);
            progressPages.Add(results);

            // Lists must be filled before this call, since it indexes both of them.
            SetIntroState();
        }

        #region ProgressState/Navigation-based methods

        /// <summary>
        /// Dynamically adjusts the navigation panel grid to keep the items centered and evenly spaced.
        /// If you add or remove a navigation item, this will adjust to provide consistency.
        /// </summary>
        private void SetNavPanelGrid()
        {
            // Rows run from 0 to 8: intro 0, option 1, site 2, environment 3, proxy 4, creds 5,
            // confirm 6, process 7, results 8; the license label is hidden and gets no row of its
            // own.
            int i = 0;
            Grid.SetRow(introLabel, i);
            Grid.SetRow(introImage, i);
        
            licenseLabel.Visibility = Visibility.Hidden;

            Grid.SetRow(optionLabel,++i);
            Grid.SetRow(optionImage,i);
            
            Grid.SetRow(siteLabel,++i);
            Grid.SetRow(siteImage, i);

            Grid.SetRow(environmentLabel, ++i);
            Grid.SetRow(environmentImage, i);
            
            Grid.SetRow(proxyLabel,++i);
            Grid.SetRow(proxyImage,i);
            
            Grid.SetRow(credsLabel, ++i);
            Grid.SetRow(credsImage, i);
            
            Grid.SetRow(confirmLabel,++i);
            Grid.SetRow(confirmImage,i);
            
            Grid.SetRow(processLabel, ++i);
            Grid.SetRow(processImage, i);
            
            Grid.SetRow(resultsLabel,++i);
            Grid.SetRow(resultsImage,i);
        }

        #region Button Methods

        /// <summary>
        /// Closes the window from any step, and later serves as the Exit button once
        /// FinishedProcessing relabels it.
        /// </summary>
        private void cancelButton_Click(Object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// These two simply ease the exposure of the buttons for the states to use.
        /// </summary>
        private void EnableNextButton()
        {
            this.nextButton.IsEnabled = true;
        }
        private void DisableNextButton()
        {
            this.nextButton.IsEnabled = false;
        }

        #endregion
        #region State methods
        private void SetIntroState()
        {
            state = ControlNavigation.ProgressState.intro;
            progressImages[(int)state].Visibility = Visibility.Hidden;
            // dynamic lets the handler call SetControlValues and Navigation on any page type
            // without a shared base type in this class.
            dynamic page = progressPages[(int)state];
            page.SetControlValues();
            // Clearing every child first leaves only the current page shown; a WPF element can
            // have only one parent, so the grid must drop a page before the same page is added
            // again.
            this.contentGrid.Children.RemoveRange(0, this.contentGrid.Children.Count);
            this.contentGrid.Children.Add(progressPages[(int)state]);
            progressImages[(int)state].Visibility = Visibility.Visible;
            // The button states come from the page's own Navigation flags rather than from fixed
            // values.
            this.nextButton.IsEnabled = page.Navigation.EnableNext;
            this.backButton.IsEnabled = page.Navigation.EnableBack;
            this.nextButton.Focus();
        }

        private void FinishedProcessing()
        {
            HideAllArrowIcons();
            // Advances from the processing page to whatever its Navigation.Next names.
            state = ((dynamic)progressPages[(int)state]).Navigation.Next;
            // Only Cancel stays enabled, and it is relabelled Exit, so the final page can only be
            // closed.
            this.backButton.IsEnabled = false;
            this.nextButton.IsEnabled = false;
            this.finishButton.IsEnabled = false;
            this.cancelButton.IsEnabled = true;

            //pull the new state
            ((dynamic)progressPages[(int)state]).SetControlValues();

            //Set our icon to show the state's page
            this.contentGrid.Children.RemoveRange(0, this.contentGrid.Children.Count);
            this.contentGrid.Children.Add(progressPages[(int)state]);
            progressImages[(int)state].Visibility = Visibility.Visible;
            this.cancelButton.Content = "Exit";
            // Sets the override cursor to the arrow, replacing any cursor override still in place
            // while processing ran.
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion

        public void nextButton_Click(Object sender, RoutedEventArgs e)
        {
            // Kept so the page being entered can learn which step the user came from.
            ControlNavigation.ProgressState previous = state;
            state = ((dynamic)progressPages[(int)state]).Navigation.Next;
            HideAllArrowIcons();
            dynamic page = progressPages[(int)state];
            
            this.nextButton.IsEnabled = page.Navigation.EnableNext;
            this.backButton.IsEnabled = page.Navigation.EnableBack;
            // Set on the new page, not the old one, so that page's Navigation knows its
            // predecessor.
            page.Navigation.Previous = previous;
            
            //Don't enable this button until we reach the confirmation stage.
            if (state == ControlNavigation.ProgressState.confirm)
            {
                // Finish is the only way past the confirm step; backButton_Click turns it off
                // again when leaving confirm.
                finishButton.IsEnabled = true;
            }

            // Here the page loads its values before it is placed in the grid, whereas
            // backButton_Click places it first.
            page.SetControlValues();
            //Set our icon to show the state's page
            this.contentGrid.Children.RemoveRange(0, this.contentGrid.Children.Count);
            this.contentGrid.Children.Add(progressPages[(int)state]);
            // HideAllArrowIcons ran above, so this leaves exactly one arrow showing: the current
            // step's.
            progressImages[(int)state].Visibility = Visibility.Visible;
            this.nextButton.Focus();
        }
        private void backButton_Click(Object sender, RoutedEventArgs e)
        {
            HideAllArrowIcons();

            ControlNavigation.ProgressState previous = state;
            // Back uses the page's own Navigation.Back, so a page can skip steps going backward.
            state = ((dynamic)progressPages[(int)state]).Navigation.Back;
            
            // Leaving confirm backward disables Finish, keeping it enabled only while confirm is
            // shown.
            if (previous == ControlNavigation.ProgressState.confirm)
            {
                finishButton.IsEnabled = false;
            }
            dynamic page = progressPages[(int)state];
            this.nextButton.IsEnabled = page.Navigation.EnableNext;
            this.backButton.IsEnabled = page.Navigation.EnableBack;
            page.Navigation.Previous = previous;

            this.contentGrid.Children.RemoveRange(0, this.contentGrid.Children.Count);
            this.contentGrid.Children.Add(progressPages[(int)state]);
            progressImages[(int)state].Visibility = Visibility.Visible;

            //pull the new state
            page.SetControlValues();
            this.nextButton.Focus();
        }
        private void finishButton_Click(Object sender, RoutedEventArgs e)
        {
            HideAllArrowIcons();

            // From confirm this moves to the processing step named by confirm's Navigation.Next.
            state = ((dynamic)progressPages[(int)state]).Navigation.Next;
            this.backButton.IsEnabled = false;
            this.nextButton.IsEnabled = false;
            this.finishButton.IsEnabled = false;
            // All four buttons are off while processing runs; FinishedProcessing later turns
            // Cancel back on.
            this.cancelButton.IsEnabled = false;

            dynamic page = progressPages[(int)state];
            progressImages[(int)state].Visibility = Visibility.Visible;
            this.contentGrid.Children.RemoveRange(0, this.contentGrid.Children.Count);
            this.contentGrid.Children.Add(progressPages[(int)state]);

            //pull the new state
            page.SetControlValues();
        }
        #endregion

        #region Form Control methods

        /// <summary>
        /// Called before each page change so that only the new step's arrow is shown afterward.
        /// </summary>
        private void HideAllArrowIcons()
        {
            foreach (Image i in progressImages)
            {
                i.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
