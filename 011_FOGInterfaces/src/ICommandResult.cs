/*
 * Outcome of a command: its name, a message, whether it succeeded, and a way to show it above a
 * parent window.
 */
using System.Windows.Forms;

namespace FOG.Interfaces {
	public interface ICommandResult {
		string CommandName { get; }

		string Message { get; }

		bool Success { get; }

		void Show(IWin32Window parent);
	}
}
