/*
 * Shows a dialog that lists error, warning and information messages in a read-only rich text box,
 * with each line led by a bold caption in dark red, orange or dark blue. Callers fill the three
 * lists directly or through ValidationResults, which sorts validation messages by severity, and
 * they also set Message and Buttons. The text box is filled only in OnLoad, so the lists must be
 * set before the form is shown. Any result button closes the form with its own DialogResult. The
 * copy button puts every message on the clipboard, without the per-category cap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
    public partial class DetailedWarningForm : StandardApplicationDialog
    {
        /// <summary>
        /// Caps the lines shown in each category separately, so with the default up to 20000 lines
        /// of each kind appear, plus one overflow note for each section that reaches the cap.
        /// </summary>
        public int MaxMessageLinesCount { get; set; } = 20000;

        public DetailedWarningForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because setting Buttons changes the visibility
            // of buttons created there.
            InitForm();

            toolTip.SetToolTip(btnCopyToClipboard, Resources.COPY_TO_CLIPBOARD_TOOLTIP);
        }

        /// <summary>
        /// Defaults are the warning caption and a single OK button, and callers may overwrite
        /// either after construction.
        /// </summary>
        private void InitForm()
        {
            Text = Resources.WARNING_CAPTION;
            Buttons = MessageBoxButtons.OK;
        }

        /// <summary>
        /// Rebuilds the text from scratch in the order errors, warnings, information. For each
        /// message it appends the caption and ": ", then selects just the caption and styles it,
        /// and then appends the message itself.
        /// </summary>
        private void ShowMessages()
        {
            m_rtbMessages.Clear();
            // One bold font is shared by every caption selection in this pass.
            var boldFont = new Font(m_rtbMessages.Font, FontStyle.Bold);

            if (Errors != null && Errors.Count > 0)
            {
                int errorMarkLength = Resources.ERROR_CAPTION.Length;
                var ind = 0;
                foreach (var err in Errors)
                {
                    m_rtbMessages.AppendText(Resources.ERROR_CAPTION + ": ");
                    // The caption ends two characters before the end of the text. For example,
                    // with 30 characters already present and a caption of length 5, appending
                    // "caption: " gives a length of 37, so the selection starts at 37 - 5 - 2 = 30
                    // and covers 5 characters.
                    m_rtbMessages.Select(m_rtbMessages.Text.Length - errorMarkLength - 2, errorMarkLength);
                    m_rtbMessages.SelectionColor = Color.DarkRed;
                    m_rtbMessages.SelectionFont = boldFont;

                    m_rtbMessages.AppendText(err + Environment.NewLine);
                    ind++;
                    // ind counts the messages in this section only. Once it reaches
                    // MaxMessageLinesCount, the overflow note is added and the rest of the list is
                    // skipped; with a cap of 2 and five errors, two errors and the note are shown.
                    if (ind >= MaxMessageLinesCount)
                    {
                        m_rtbMessages.AppendText(Resources.AND_MORE_MESSAGES + Environment.NewLine);
                        break;
                    }
                }
            }

            if (Warnings != null && Warnings.Count > 0)
            {
                int warningMarkLength = Resources.WARNING_CAPTION.Length;
                var ind = 0;
                foreach (var warn in Warnings)
                {
                    m_rtbMessages.AppendText(Resources.WARNING_CAPTION + ": ");
                    m_rtbMessages.Select(m_rtbMessages.Text.Length - warningMarkLength - 2, warningMarkLength);
                    m_rtbMessages.SelectionColor = Color.Orange;
                    m_rtbMessages.SelectionFont = boldFont;

                    m_rtbMessages.AppendText(warn + Environment.NewLine);
                    ind++;
                    if (ind >= MaxMessageLinesCount)
                    {
                        m_rtbMessages.AppendText(Resources.AND_MORE_MESSAGES + Environment.NewLine);
                        break;
                    }
                }

                // Adds a blank line after the warning section.
                m_rtbMessages.AppendText(Environment.NewLine);
            }

            if (Informations != null && Informations.Count > 0)
            {
                int infoMarkLength = Resources.INFORMATION_CAPTION.Length;
                var ind = 0;
                foreach (var info in Informations)
                {
                    m_rtbMessages.AppendText(Resources.INFORMATION_CAPTION + ": ");
                    m_rtbMessages.Select(m_rtbMessages.Text.Length - infoMarkLength - 2, infoMarkLength);
                    m_rtbMessages.SelectionColor = Color.DarkBlue;
                    m_rtbMessages.SelectionFont = boldFont;

                    m_rtbMessages.AppendText(info + Environment.NewLine);
                    ind++;
                    if (ind >= MaxMessageLinesCount)
                    {
                        m_rtbMessages.AppendText(Resources.AND_MORE_MESSAGES + Environment.NewLine);
                        break;
                    }
                }

                // Adds a blank line after the information section.
                m_rtbMessages.AppendText(Environment.NewLine);
            }
        }

        /// <summary>
        /// The label is shown only while its text is non-empty. The layout changes only when the
        /// text switches between empty and non-empty, detected by comparing the current label text
        /// with the new value; replacing one non-empty text with another only swaps the text.
        /// </summary>
        public string Message
        {
            get { return m_lblMessage.Text; }
            set
            {
                if (!String.IsNullOrEmpty(m_lblMessage.Text))
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        m_lblMessage.Visible = false;
                        // Gives the label's space, its height plus a 6-pixel gap, to the warnings
                        // panel and moves the panel up to where the label sits; with a 20-pixel
                        // label, the panel grows by 26 pixels.
                        pnlWarningsPlaceholder.Size = new Size(pnlWarningsPlaceholder.Size.Width, pnlWarningsPlaceholder.Size.Height + m_lblMessage.Height + 6);
                        pnlWarningsPlaceholder.Location = new Point(m_lblMessage.Location.X, m_lblMessage.Location.Y);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_lblMessage.Visible = true;
                        // This reverses the hiding case: the panel shrinks by the label height
                        // plus 6 and starts 6 pixels below the label.
                        pnlWarningsPlaceholder.Size = new Size(pnlWarningsPlaceholder.Size.Width, pnlWarningsPlaceholder.Size.Height - m_lblMessage.Height - 6);
                        pnlWarningsPlaceholder.Location = new Point(m_lblMessage.Location.X, m_lblMessage.Location.Y + m_lblMessage.Height + 6);
                    }
                }
                
                
                // The text is assigned last, because the branches above test the old text.
                m_lblMessage.Text = value;
            }
        }

        /// <summary>
        /// Any of the three lists may be null, and both ShowMessages and the copy handler skip a
        /// null list.
        /// </summary>
        public IList<string> Informations { get; set; }
        public IList<string> Warnings { get; set; }
        public IList<string> Errors { get; set; }

        /// <summary>
        /// This setter is write-only and replaces all three lists with new ones, so earlier
        /// contents are dropped. Critical results go to Errors, Warning results go to Warnings, and
        /// every other result type goes to Informations, merged across objects in iteration order.
        /// </summary>
        public IList<IFogObjectValidationResult> ValidationResults
        {
            set
            {
                Informations = new List<string>();
                Warnings = new List<string>();
                Errors = new List<string>();
                foreach (var objectResult in value)
                {
                    foreach (var valRes in objectResult.ConflictValues)
                    {
                        if (valRes.ValidationResultType == FogValidationResultTypes.Critical)
                            Errors.Add(valRes.Message);
                        else if (valRes.ValidationResultType == FogValidationResultTypes.Warning)
                            Warnings.Add(valRes.Message);
                        else
                            Informations.Add(valRes.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the value, hides every button, then shows the buttons for the chosen set; a value
        /// that matches no case leaves all buttons hidden.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get { return m_buttons; }
            set
            {
                m_buttons = value;

                AllButtonsOff();

                switch (value)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        m_btnAbort.Visible = true;
                        m_btnRetry.Visible = true;
                        m_btnIgnore.Visible = true;
                        break;
                    case MessageBoxButtons.OK:
                        m_btnOK.Visible = true;
                        break;
                    case MessageBoxButtons.OKCancel:
                        m_btnOK.Visible = true;
                        m_btnCancel.Visible = true;
                        break;
                    case MessageBoxButtons.RetryCancel:
                        m_btnRetry.Visible = true;
                        m_btnCancel.Visible = true;
                        break;
                    case MessageBoxButtons.YesNo:
                        m_btnYes.Visible = true;
                        m_btnNo.Visible = true;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        m_btnYes.Visible = true;
                        m_btnNo.Visible = true;
                        m_btnCancel.Visible = true;
                        break;
                }
            }
        }

        private void AllButtonsOff()
        {
            m_btnOK.Visible = false;
            m_btnCancel.Visible = false;
            m_btnYes.Visible = false;
            m_btnNo.Visible = false;
            m_btnAbort.Visible = false;
            m_btnRetry.Visible = false;
            m_btnIgnore.Visible = false;
        }

        /// <summary>
        /// Return or Escape closes the form unless a base handler has already marked the key
        /// handled; DialogResult is not set here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
                return;

            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Messages are rendered here, once, so changes made to the lists after loading are not
        /// shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowMessages();
        }

        /// <summary>
        /// Shared by all seven result buttons. It copies the clicked button's DialogResult to the
        /// form and calls Close, which also closes a modeless form, where setting DialogResult
        /// alone does not.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            DialogResult = ((Button)sender).DialogResult;
            Close();
        }

        /// <summary>
        /// Builds the text from the full lists, errors then warnings then information, one
        /// "caption: message" line each, with no MaxMessageLinesCount cap.
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                var strb = new StringBuilder();
                if (Errors != null)
                {
                    foreach (var err in Errors)
                    {
                        strb.AppendLine(Resources.ERROR_CAPTION + ": " + err);
                    }
                }
                if (Warnings != null)
                {
                    foreach (var warn in Warnings)
                    {
                        strb.AppendLine(Resources.WARNING_CAPTION + ": " + warn);
                    }
                }
                if (Informations != null)
                {
                    foreach (var info in Informations)
                    {
                        strb.AppendLine(Resources.INFORMATION_CAPTION + ": " + info);
                    }
                }

                // Clipboard.SetText throws on an empty string, so with no messages at all the
                // catch below reports an error instead of the confirmation.
                Clipboard.SetText(strb.ToString());

                CommonUtils.ShowInfoMessage(this, Resources.MESSAGES_HAVE_BEEN_COPIED_TO_THE_CLIPBOARD);
            }
            catch(Exception ex)
            {
                // Any failure while building the text or using the clipboard is reported through
                // the common unknown-error message instead of propagating.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }
    }
}
