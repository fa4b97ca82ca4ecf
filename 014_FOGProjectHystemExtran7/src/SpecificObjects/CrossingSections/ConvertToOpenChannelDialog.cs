/*
 * Collects a left and a right bank position for converting a cross section to an open channel, and
 * refuses to close with OK until both are valid. The caller must set MinLeftBank and MaxRightBank
 * before the form loads, because the Load handler copies them into the range labels. OnFormClosing
 * runs the checks in order and cancels the close with a warning on the first failure. After an OK
 * close, the caller reads LeftBank and RightBank.
 */
extern alias FOGControls;
using System;
using System.Globalization;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections 
{
    internal sealed partial class ConvertToOpenChannelDialog :
        StandardApplicationDialog
    {
        public ConvertToOpenChannelDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lower limit for LeftBank. It is shown in lblMinX and enforced on OK.
        /// </summary>
        public double MinLeftBank { get; set; }

        /// <summary>
        /// Upper limit for RightBank. It is shown in lblMaxX and enforced on OK.
        /// </summary>
        public double MaxRightBank { get; set; }

        /// <summary>
        /// Null while the numeric control is empty, which is its initial state.
        /// </summary>
        public double? LeftBank { get { return (double?)nmLeftBank.Value; } }

        public double? RightBank { get { return (double?)nmRightBank.Value; } }

        private void ConvertToOpenChannelDialog_Load(object sender, EventArgs e)
        {
            lblMinX.Text = MinLeftBank.ToString(CultureInfo.CurrentCulture);
            lblMaxX.Text = MaxRightBank.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Validation runs only when closing with OK; any other result closes without checks.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            // Both banks are required. An empty field stops the close here, before the comparisons
            // below.
            if (!LeftBank.HasValue || !RightBank.HasValue)
            {
                CommonUtils.ShowWarningMessage(this, Properties.Resources.WARNING_BOTH_BANKS_MUST_BE_SPECIFIED);
                e.Cancel = true;
                return;
            }
            // Equal banks are also rejected, so left 5 and right 5 keep the dialog open.
            if (LeftBank >= RightBank && LeftBank.HasValue && RightBank.HasValue)
            {
                CommonUtils.ShowWarningMessage(this, Properties.Resources.WARNING_LEFT_BANK_MUST_BE_BELOW_RIGHT_BANK);
                e.Cancel = true;
                return;
            }
            // With MinLeftBank 0 and MaxRightBank 10, left -1 or right 11 fails, while 0 and 10
            // pass.
            if ((LeftBank < MinLeftBank || RightBank > MaxRightBank) && LeftBank.HasValue && RightBank.HasValue)
            {
                CommonUtils.ShowWarningMessage(this, Properties.Resources.WARNING_BANKS_MUST_NOT_EXCEED_CROSS_SECTION_SIZE);
                e.Cancel = true;
            }
        }
    }
}
