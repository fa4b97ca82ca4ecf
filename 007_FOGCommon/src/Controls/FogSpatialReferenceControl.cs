/*
 * Holds one coordinate system and shows its name in a read-only text box that fills the control.
 * Setting a different object updates the box and raises SpatialReferenceChanged; setting the same
 * object again does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Shows the name of a coordinate system and tells when another one is set.
    /// </summary>
    public class FogSpatialReferenceControl : UserControl
    {
        private readonly TextBox m_nameTextBox;
        private ISpatialReference m_spatialReference;

        public FogSpatialReferenceControl()
        {
            m_nameTextBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };
            Controls.Add(m_nameTextBox);
            // The control is made exactly as tall as the single-line text box it holds.
            Height = m_nameTextBox.Height;
        }

        public event EventHandler SpatialReferenceChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISpatialReference SpatialReference
        {
            get { return m_spatialReference; }
            set
            {
                // Identity, not equality, decides here: an equal but distinct object still counts
                // as a change, so it rewrites the name and raises the event.
                if (ReferenceEquals(m_spatialReference, value))
                {
                    return;
                }
                m_spatialReference = value;
                m_nameTextBox.Text = value == null ? string.Empty : value.Name;
                var handler = SpatialReferenceChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
