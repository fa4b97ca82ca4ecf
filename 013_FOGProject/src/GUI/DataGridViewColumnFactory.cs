/*
 * Turns column descriptors into WinForms grid columns. A lookup or data source makes a combo box
 * column, a bool value type makes a check box column, and any other type makes a text box column.
 * Both builders set the same things: a header made of the caption with the units in brackets on a
 * second line, a name prefixed "col", the descriptor in Tag, read-only state shown in grey text,
 * and right alignment for numeric value types.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.GUI
{
    public class DataGridViewColumnFactory
    {
        /// <summary>
        /// The lookup is tested before the data source, but either one being non-null gives a combo
        /// box column. A descriptor that implements neither interface always gets a text or check
        /// box column.
        /// </summary>
        public DataGridViewColumn CreateDataGridColumn(IFogSpecialObjectTableColumn columnInfo)
        {
            var withLookup = columnInfo as IFogSpecialObjectTableColumnWithLookup;
            if (withLookup != null && withLookup.Lookup != null)
                return CreateDataGridComboboxColumn(columnInfo);

            var withSource = columnInfo as IFogSpecialObjectTableColumnWithDataSource;
            return withSource?.DataSource!=null ? CreateDataGridComboboxColumn(columnInfo) : CreateDataGridTextColumn(columnInfo);
        }

        private static DataGridViewColumn CreateDataGridTextColumn(IFogSpecialObjectTableColumn columnInfo)
        {
            DataGridViewColumn dataGridColumn;

            //Specialized editing for certain types
            if (columnInfo.ValueType == typeof(bool))
            {
                dataGridColumn = new DataGridViewCheckBoxColumn();
            }
            else
            {
                dataGridColumn = new DataGridViewTextBoxColumn();
            }

            string columnHeaderText = columnInfo.Caption;
            // For example, Caption "Depth" with Units "m" gives a header of "Depth", a new line,
            // then "[m]"; with no units the header is just the caption.
            if (!string.IsNullOrEmpty(columnInfo.Units))
                columnHeaderText += System.Environment.NewLine + "[" + columnInfo.Units + "]";

            dataGridColumn.HeaderText = columnHeaderText;
            dataGridColumn.Name = "col" + columnInfo.Name;
            // Tag keeps the descriptor so that SpecialColumns in DataGridViewStrategy can collect
            // it back from the grid.
            dataGridColumn.Tag = columnInfo;
            dataGridColumn.ReadOnly = columnInfo.IsReadOnly;
            dataGridColumn.ValueType = columnInfo.ValueType;
            dataGridColumn.DefaultCellStyle.Format = columnInfo.Format;

            if (dataGridColumn.ReadOnly)
                dataGridColumn.DefaultCellStyle.ForeColor = SystemColors.GrayText;

            // For a generic value type such as int?, the first type argument (int) is tested, so
            // nullable numbers are right-aligned as well.
            if (CommonUtils.IsNumericTypeCode(Type.GetTypeCode(dataGridColumn.ValueType.IsGenericType ? dataGridColumn.ValueType.GetGenericArguments()[0] : dataGridColumn.ValueType)))
                dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // A non-empty CustomFormat replaces the Format that was set a few lines above.
            if ((columnInfo is IFogSpecialObjectTableColumnFormatProvider) && !String.IsNullOrEmpty(((IFogSpecialObjectTableColumnFormatProvider) columnInfo).CustomFormat))
                dataGridColumn.DefaultCellStyle.Format = ((IFogSpecialObjectTableColumnFormatProvider) columnInfo).CustomFormat;

            return dataGridColumn;
        }

        /// <summary>
        /// Unlike the text builder, this one sets no Format or CustomFormat, and it fills no items
        /// or data source into the combo box.
        /// </summary>
        private static DataGridViewColumn CreateDataGridComboboxColumn(IFogSpecialObjectTableColumn columnInfo)
        {
            DataGridViewColumn dataGridColumn = new DataGridViewComboBoxColumn();

            string columnHeaderText = columnInfo.Caption;
            if (!string.IsNullOrEmpty(columnInfo.Units))
                columnHeaderText += System.Environment.NewLine + "[" + columnInfo.Units + "]";

            dataGridColumn.HeaderText = columnHeaderText;
            dataGridColumn.Name = "col" + columnInfo.Name;
            dataGridColumn.Tag = columnInfo;
            dataGridColumn.ReadOnly = columnInfo.IsReadOnly;
            dataGridColumn.ValueType = columnInfo.ValueType;

            if (dataGridColumn.ReadOnly)
                dataGridColumn.DefaultCellStyle.ForeColor = SystemColors.GrayText;

            if (CommonUtils.IsNumericTypeCode(Type.GetTypeCode(dataGridColumn.ValueType.IsGenericType ? dataGridColumn.ValueType.GetGenericArguments()[0] : dataGridColumn.ValueType)))
                dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            return dataGridColumn;
        }
    }
}
