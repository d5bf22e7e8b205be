namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Where a wizard page goes on Back and Next, and whether those buttons start enabled
    /// </summary>
    public class ControlNavigation
    {
        // Same order as MainWindow's page list.
        public enum ProgressState { intro, license, options, sites, environment, proxy, creds, confirm, process, results, undefined };

        public ProgressState Back { get; set; }

        public ProgressState Next { get; set; }

        public ProgressState Previous { get; set; }

        public bool EnableBack { get; set; }

        public bool EnableNext { get; set; }
    }
}
