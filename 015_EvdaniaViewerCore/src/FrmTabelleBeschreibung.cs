/*
 * Builds a 400 by 300 window in code: the text in a read-only multiline box with a vertical
 * scrollbar, and a bottom OK button that closes it.
 */
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>Shows the description of a curve.</summary>
    public class FrmTabelleBeschreibung : Form
    {
        public FrmTabelleBeschreibung(string caption, string beschreibung)
        {
            Text = caption;
            Width = 400;
            Height = 300;
            // Added before the button, so the button docks at the bottom first and the box fills
            // the rest.
            Controls.Add(new TextBox { Text = beschreibung, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
