using System;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// Base control whose Validate accepts any state. Derived controls may override it to decide
    /// whether Next can be enabled.
    /// </summary>
    public class WizardControl : System.Windows.Controls.UserControl
    {
        public WizardControl() : base(){ }

        public event Action EnableNextButton;
        public event Action DisableNextButton;

        public virtual bool Validate()
        {
            //validates the current state of the control (if data has been entered and the next button can be enabled)
            return true;
        }
    }
}
