/*
 * Input for activation: user name, email, serial number, a preview flag and the owner window for
 * any dialogs.
 */
using System.Windows.Forms;

namespace FOG.Interfaces {
	public interface IActivationParameters {
		string UserName { get; set; }
		string UserEmail { get; set; }
		string SerialNumber { get; set; }
		bool OpenInPreview { get; set; }
		IWin32Window ParentWindow { get; set; }
	}
}
