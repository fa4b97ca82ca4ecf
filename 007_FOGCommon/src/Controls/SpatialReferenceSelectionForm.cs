/*
 * Opens on a given coordinate system, filling in its name and its code when that code is positive,
 * and on OK builds a new system from the code typed. SelectedSpatialReference keeps the passed
 * object until a code is both parsed and built, so after Cancel it still holds the starting value.
 * Cancel closes through its own DialogResult, while OK closes only when OnOkClick sets one.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Dialog choosing a coordinate system by its factory code (EPSG code), showing the one chosen
    /// so far.
    /// </summary>
    internal sealed class SpatialReferenceSelectionForm : Form
    {
        private readonly TextBox m_codeTextBox;
        private readonly Label m_nameLabel;

        public SpatialReferenceSelectionForm(ISpatialReference spatialReference)
        {
            SelectedSpatialReference = spatialReference;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 100);
            Text = "Coordinate system";

            m_nameLabel = new Label { Location = new Point(8, 8), Size = new Size(304, 16), AutoEllipsis = true };
            var codeLabel = new Label { Text = "Factory code:", Location = new Point(8, 34), AutoSize = true };
            m_codeTextBox = new TextBox { Location = new Point(100, 30), Width = 212 };
            // OK has no DialogResult of its own, so pressing it or Enter closes the form only once
            // OnOkClick succeeds.
            var okButton = new Button { Text = "OK", Location = new Point(156, 66) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 66) };
            okButton.Click += OnOkClick;
            Controls.AddRange(new Control[] { m_nameLabel, codeLabel, m_codeTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;

            if (spatialReference != null)
            {
                m_nameLabel.Text = spatialReference.Name;
                // A code of 0 or less is not shown, so such a system opens with its name but an
                // empty code box.
                if (spatialReference.FactoryCode > 0)
                {
                    m_codeTextBox.Text = spatialReference.FactoryCode.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        public ISpatialReference SelectedSpatialReference { get; private set; }

        private void OnOkClick(object sender, EventArgs e)
        {
            int code;
            // Parsing uses the invariant culture and integer style: text such as " 1234 " passes
            // after trimming. Text such as "1234.5", or an empty box, fails; focus then returns to
            // the box and the dialog stays open.
            if (!int.TryParse(m_codeTextBox.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
                m_codeTextBox.Focus();
                return;
            }
            try
            {
                SelectedSpatialReference = GeometryUtils.CreateSpatialReference(code);
            }
            catch (Exception ex)
            {
                // A failed build leaves SelectedSpatialReference unchanged and keeps the dialog
                // open for another code.
                CommonUtils.ShowErrorMessage(this, ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
