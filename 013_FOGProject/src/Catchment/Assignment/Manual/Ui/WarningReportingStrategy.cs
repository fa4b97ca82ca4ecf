/*
 * Shows assignment warnings in a text box, one per line, and falls back to a no-warning message
 * when there are none. m_emptyErrorField records that the box holds that message, so the first
 * real warning clears it before being appended. The tree view rebuilds the list by calling
 * ClearWarnings, then AddWarning for each warning, then ResetWarningControlIfEmpty.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual.Model;
using FOG.Common.Properties;

namespace FOG.Project.Catchment.Assignment.Manual.Ui
{
    internal class WarningReportingStrategy: IWarningReportingStrategy
    {
        private bool m_emptyErrorField;

        public TextBox WarningTextBox
        {
            get;
            set;
        }

        public void ResetWarningControlIfEmpty()
        {
            if (string.IsNullOrEmpty(WarningTextBox.Text))
            {
                ResetWarningControl();
            }
        }

        public void ResetWarningControl()
        {
            WarningTextBox.Text = Resources.MANUAL_ASSIGNMENT_NO_WARNING;
            m_emptyErrorField = true;
        }

        public void AddWarning(string warning)
        {
            // Null or empty warnings are ignored and leave any placeholder in place.
            if (string.IsNullOrEmpty(warning)) return;
            if (m_emptyErrorField)
                ClearWarnings();
            AddWarningCore(warning);
            m_emptyErrorField = false;
        }

        private void AddWarningCore(string warning)
        {
            if (string.IsNullOrEmpty(warning)) return;
            WarningTextBox.AppendText(warning);
            WarningTextBox.AppendText(Environment.NewLine);
        }

        public void ClearWarnings()
        {
            WarningTextBox.Clear();
        }
    }
}
