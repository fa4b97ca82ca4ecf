using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Outcome of a command: whether it succeeded and the messages collected while it ran, shown
    /// to the user at the end.
    /// </summary>
    public class FogCommandResult : ICommandResult
    {
        private readonly List<string> m_messages = new List<string>();

        public string CommandName { get; set; }

        public bool Success { get; set; }

        /// <summary>
        /// True when an error message was added.
        /// </summary>
        public bool HasErrors { get; private set; }

        /// <summary>
        /// The messages, one per line, in the order added.
        /// </summary>
        public string Message
        {
            get { return string.Join(System.Environment.NewLine, m_messages); }
        }

        /// <summary>
        /// Adds the message unless the same text was added already.
        /// </summary>
        public void AddIfNotReported(string message, bool isError = false)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            if (isError)
            {
                HasErrors = true;
            }
            if (!m_messages.Contains(message))
            {
                m_messages.Add(message);
            }
        }

        /// <summary>
        /// Shows the messages under the command's name: as information when the command
        /// succeeded without errors, else as warning. Nothing is shown without messages.
        /// </summary>
        public void Show(IWin32Window parent)
        {
            if (!m_messages.Any())
            {
                return;
            }
            bool asInformation = Success && !HasErrors;
            CommonUtils.ShowMessage(parent, Message, CommandName ?? string.Empty, MessageBoxButtons.OK,
                                    asInformation ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }
    }
}
