/*
 * Plain data for an activation request: user identity and serial for the email, and whether to
 * preview it in a dialog owned by ParentWindow.
 */
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.License.LicensingTasks
{
    public class ActivationParameters : IActivationParameters
    {
        public string UserName { get; set; }
        public string UserEmail { get; set; }
        public string SerialNumber { get; set; }
        public bool OpenInPreview { get; set; }
        public IWin32Window ParentWindow { get; set; }
    }
}
