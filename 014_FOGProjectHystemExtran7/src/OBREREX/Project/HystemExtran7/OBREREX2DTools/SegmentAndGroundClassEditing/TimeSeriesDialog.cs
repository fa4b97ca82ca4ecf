using FOG.Project.HystemExtran7.Properties;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <summary>
    /// Edits the time series of one segment class: time since the start and the value at that time.
    /// </summary>
    public class TimeSeriesDialog : ValueTableDialog
    {
        private readonly DataGridViewTextBoxColumn m_valueColumn;

        public TimeSeriesDialog()
        {
            Text = Resources.TIME;
            AddColumn("TimeSpan", Resources.TIME);
            m_valueColumn = AddColumn("value", null);
        }

        /// <summary>
        /// Header of the value column, which names the quantity and its unit.
        /// </summary>
        public string ValueColumnHeaderText
        {
            get { return m_valueColumn.HeaderText; }
            set { m_valueColumn.HeaderText = value; }
        }
    }
}
