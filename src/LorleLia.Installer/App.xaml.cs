using System.Windows;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// The program's start: opens MainWindow (StartupUri)
    /// </summary>
    public partial class App : Application
    {
    }
}
