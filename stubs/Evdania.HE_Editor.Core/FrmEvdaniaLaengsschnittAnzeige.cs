// Stands in for the maker's library Evdania.HE_Editor.Core (class FrmEvdaniaLaengsschnittAnzeige).
using System.Drawing;
using System.Windows.Forms;
using Evdania.Laengsschnitt.Export;

namespace Evdania.HE_Editor.Core
{
    /// <summary>Shows the picture of a drawn longitudinal section.</summary>
    public class FrmEvdaniaLaengsschnittAnzeige : Form
    {
        public FrmEvdaniaLaengsschnittAnzeige(DrawnLaengsschnitt laengsschnitt, Image bild)
        {
            Text = laengsschnitt?.Name;
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = bild, SizeMode = PictureBoxSizeMode.Zoom });
            Width = 1000;
            Height = 540;
        }
    }
}
