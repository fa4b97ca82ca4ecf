/*
 * Shows an e-mail's recipient, subject and body in read-only text boxes laid out in a table. The
 * constructor builds each control once; MailTo, Subject and Message then read and write the boxes'
 * text directly, so they work before or after the dialog is shown. The one OK button is both
 * accept and cancel button, so Enter and Escape both close with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FOG.License
{
	/// <summary>
	/// Shows an activation e-mail before it is sent, so the user can copy the address, subject and
	/// text into a mail program of his own choice.
	/// </summary>
	public class EmailPreviewDialog : Form
	{
		private readonly TextBox m_mailToTextBox;
		private readonly TextBox m_subjectTextBox;
		private readonly TextBox m_messageTextBox;

		public EmailPreviewDialog()
		{
			Text = "E-mail";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(560, 420);

			var layout = new TableLayoutPanel
			{
				Dock = DockStyle.Fill,
				ColumnCount = 2,
				RowCount = 4,
				Padding = new Padding(8)
			};
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// Only the message row takes a percentage, so it gets all height left over and
			// resizing the window grows just the body.
			layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

			m_mailToTextBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
			m_subjectTextBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
			// With word wrap off, long lines scroll sideways instead of breaking, so the lines
			// stay as set.
			m_messageTextBox = new TextBox
			{
				ReadOnly = true,
				Multiline = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill
			};
			var closeButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };

			layout.Controls.Add(new Label { Text = "To:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(m_mailToTextBox, 1, 0);
			layout.Controls.Add(new Label { Text = "Subject:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			layout.Controls.Add(m_subjectTextBox, 1, 1);
			// Placed in column 0 and spanned over both columns below, the body runs the full
			// width.
			layout.Controls.Add(m_messageTextBox, 0, 2);
			layout.SetColumnSpan(m_messageTextBox, 2);
			layout.Controls.Add(closeButton, 1, 3);

			Controls.Add(layout);
			AcceptButton = closeButton;
			CancelButton = closeButton;
		}

		public string MailTo
		{
			get { return m_mailToTextBox.Text; }
			set { m_mailToTextBox.Text = value; }
		}

		public string Subject
		{
			get { return m_subjectTextBox.Text; }
			set { m_subjectTextBox.Text = value; }
		}

		/// <summary>
		/// Line breaks of any kind are shown as line breaks.
		/// </summary>
		public string Message
		{
			get { return m_messageTextBox.Text; }
			// Normalising to "\n" first keeps existing "\r\n" from becoming "\r\r\n": "a\nb\r\nc"
			// becomes "a\nb\nc", then "a\r\nb\r\nc"; null shows as empty.
			set { m_messageTextBox.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"); }
		}
	}
}
