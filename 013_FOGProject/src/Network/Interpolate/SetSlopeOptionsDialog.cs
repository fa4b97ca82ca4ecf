using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;

namespace FOG.Project.Network.Interpolate
{
    /// <summary>
    /// Slope option dialog.
    /// </summary>
    public partial class SetSlopeOptionsDialog : StandardApplicationDialog
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SetSlopeOptionsDialog()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Windows Event method

        /// <summary>
        /// Button "OK" clicked event
        /// </summary>
        /// <param name="sender">Button instance</param>
        /// <param name="e">Event args</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog; callers act only on OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Button "CANCEL" clicked event
        /// </summary>
        /// <param name="sender">Button instance</param>
        /// <param name="e">Event args</param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Cancel makes every calling workflow return null without running a command.
            DialogResult = DialogResult.Cancel;
        }

        #endregion Windows Event method

        #region Public properties

        /// <summary>
        /// Gets the slope.
        /// </summary>
        /// <value>The slope.</value>
        public double Slope
        {
            // The control holds percent, so this returns a ratio: 1.5 becomes 0.015. The control's
            // bounds of -100000 and 100000 give a result between -1000 and 1000.
            get { return numSlope.DoubleValue/100; }
        }

        /// <summary>
        /// Gets whether on must complete from first or last elevation value.
        /// </summary>
        /// <value>The boolean.</value>
        public bool FromFirstElevationValue
        {
            // Checked by default; false means the last elevation value is used.
            get { return rbFromFirstElevationValue.Checked; }
        }

        /// <summary>
        /// Gets whether manholes must be adapted.
        /// </summary>
        /// <value>The boolean.</value>
        public bool ApdaptManholes
        {
            // Checked by default, so manholes are adapted unless the user clears the box.
            get { return chkAdaptManholes.Checked; }
        }

        #endregion Public Properties
    }
}
