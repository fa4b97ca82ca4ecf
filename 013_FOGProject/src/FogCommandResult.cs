using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Collects the messages of one command run. A message reported as an error marks the run as
    /// failed; each text is kept once, in the order it was first reported.
    /// </summary>
    public class FogCommandResult : ICommandResult
    {
        private readonly List<string> m_messages = new List<string>();

        public string CommandName { get; set; }

        public bool Success { get; set; }

        public string Message
        {
            get { return string.Join("\n", m_messages); }
        }

        public void AddIfNotReported(string message)
        {
            AddIfNotReported(message, false);
        }

        public void AddIfNotReported(string message, bool isError)
        {
            if (isError)
            {
                Success = false;
            }
            if (!string.IsNullOrEmpty(message) && !m_messages.Contains(message))
            {
                m_messages.Add(message);
            }
        }

        /// <summary>
        /// Shows the collected messages under the command name; a run without messages shows
        /// nothing.
        /// </summary>
        public void Show(IWin32Window parent)
        {
            if (m_messages.Count == 0)
            {
                return;
            }
            MessageBox.Show(parent, Message, CommandName ?? string.Empty, MessageBoxButtons.OK,
                            Success ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }
    }
}
