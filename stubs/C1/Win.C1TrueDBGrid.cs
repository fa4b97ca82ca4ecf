// Stands in for the ComponentOne grid (namespace C1.Win.C1TrueDBGrid).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public enum LineStyleEnum { None, Single, Double, Raised, Inset }

    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(int colIndex)
        {
            ColIndex = colIndex;
        }

        public int ColIndex { get; private set; }
    }

    public delegate void ColEventHandler(object sender, ColEventArgs e);

    /// <summary>A grid column: the bound member, its header caption and its number format.</summary>
    public class C1DataColumn
    {
        private readonly DataGridViewColumn _column;

        internal C1DataColumn(DataGridViewColumn column)
        {
            _column = column;
        }

        public string DataField
        {
            get { return _column.DataPropertyName; }
        }

        public string Caption
        {
            get { return _column.HeaderText; }
            set { _column.HeaderText = value; }
        }

        public string NumberFormat
        {
            get { return _column.DefaultCellStyle.Format; }
            set { _column.DefaultCellStyle.Format = value; }
        }
    }

    public class C1DataColumnCollection : ReadOnlyCollection<C1DataColumn>
    {
        internal C1DataColumnCollection(IList<C1DataColumn> list) : base(list)
        {
        }
    }

    /// <summary>Indices of the selected rows.</summary>
    public class SelectedRowCollection : Collection<int>
    {
    }

    public class RowDivider
    {
        public Color Color { get; set; }

        public LineStyleEnum Style { get; set; }
    }

    public class UIStrings
    {
        public string[] Content { get; set; }
    }

    public class PreviewInfo
    {
        public bool AllowSizing { get; set; }

        public string Caption { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public bool ToolBars { get; set; }

        public UIStrings UIStrings { get; } = new UIStrings();

        public double ZoomFactor { get; set; }
    }

    public class PrintInfo
    {
        public enum MeasurementDeviceEnum { Screen, Printer }

        public int MaxRowHeight { get; set; }

        public MeasurementDeviceEnum MeasurementDevice { get; set; }

        public string MeasurementPrinterName { get; set; }

        public bool OneFormPerPage { get; set; }

        public bool OwnerDrawPageFooter { get; set; }

        public bool OwnerDrawPageHeader { get; set; }

        public string PageFooter { get; set; }

        public int PageFooterHeight { get; set; }

        public string PageHeader { get; set; }

        public int PageHeaderHeight { get; set; }

        public bool PrintHorizontalSplits { get; set; }

        public string ProgressCaption { get; set; }

        public bool RepeatColumnFooters { get; set; }

        public bool RepeatColumnHeaders { get; set; }

        public bool RepeatGridHeader { get; set; }

        public bool RepeatSplitHeaders { get; set; }

        public bool ShowOptionsDialog { get; set; }

        public bool ShowProgressForm { get; set; }

        public bool ShowSelection { get; set; }

        public bool UseGridColors { get; set; }
    }

    /// <summary>
    /// Data grid bound with SetDataBinding: one column per public member of the bound items. The
    /// selected rows are kept as row indices; AfterColUpdate and AfterUpdate follow a cell edit.
    /// </summary>
    public class C1TrueDBGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly List<C1DataColumn> _columns = new List<C1DataColumn>();

        public C1TrueDBGrid()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AutoGenerateColumns = true;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AllowUserToAddRows = false;
            _grid.DataBindingComplete += (s, e) => BuildColumns();
            _grid.SelectionChanged += (s, e) => SyncSelection();
            // Both events fire together when a cell edit ends in this stub; the real grid raises
            // AfterUpdate only after the changed row has been written back to the data source.
            _grid.CellEndEdit += (s, e) =>
            {
                AfterColUpdate?.Invoke(this, new ColEventArgs(e.ColumnIndex));
                AfterUpdate?.Invoke(this, EventArgs.Empty);
            };
            _grid.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(_grid);
            Columns = new C1DataColumnCollection(_columns);
        }

        public event ColEventHandler AfterColUpdate;

        public event EventHandler AfterUpdate;

        public C1DataColumnCollection Columns { get; private set; }

        public SelectedRowCollection SelectedRows { get; } = new SelectedRowCollection();

        public List<Image> Images { get; } = new List<Image>();

        public PreviewInfo PreviewInfo { get; } = new PreviewInfo();

        public PrintInfo PrintInfo { get; } = new PrintInfo();

        /// <summary>
        /// Kept but never drawn here; the real grid draws its row lines with this color and style.
        /// </summary>
        public RowDivider RowDivider { get; } = new RowDivider();

        /// <summary>
        /// Saved layout. Its DataCols list (C1DataColumn elements with Caption and DataField) gives
        /// the grid fixed columns, which then stay when data is bound.
        /// </summary>
        /// <summary>Whether the grid offers a row for adding; off unless set.</summary>
        public bool AllowAddNew
        {
            get { return _grid.AllowUserToAddRows; }
            set { _grid.AllowUserToAddRows = value; }
        }

        /// <summary>
        /// Only the Caption and DataField of each C1DataColumn element are read here, into plain
        /// text columns; the real grid restores its whole saved layout from this XML, including
        /// styles, splits and widths.
        /// </summary>
        public string PropBag
        {
            get { return _propBag; }
            set
            {
                _propBag = value;
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                var cols = System.Xml.Linq.XElement.Parse(value).Descendants("C1DataColumn").ToList();
                if (cols.Count == 0)
                {
                    return;
                }
                _grid.AutoGenerateColumns = false;
                _grid.Columns.Clear();
                foreach (var col in cols)
                {
                    _grid.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        HeaderText = (string)col.Attribute("Caption"),
                        DataPropertyName = (string)col.Attribute("DataField"),
                        Name = (string)col.Attribute("DataField")
                    });
                }
                BuildColumns();
            }
        }

        private string _propBag;

        public object DataSource
        {
            get { return _grid.DataSource; }
        }

        public int RowCount
        {
            get { return _grid.Rows.Count; }
        }

        /// <summary>Ends a running cell edit when set to false.</summary>
        public bool EditActive
        {
            get { return _grid.IsCurrentCellInEditMode; }
            // Setting true does nothing in this stub, while the real grid then opens the current
            // cell for editing.
            set
            {
                if (!value && _grid.IsCurrentCellInEditMode)
                {
                    _grid.EndEdit();
                }
            }
        }

        /// <summary>
        /// With holdFields only each kept column's caption and number format survive here, matched
        /// by position; the real grid keeps its whole column layout.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember, bool holdFields)
        {
            _grid.DataSource = null;
            _grid.DataMember = dataMember ?? string.Empty;
            if (!holdFields)
            {
                _columns.Clear();
            }
            _grid.DataSource = dataSource;
            BuildColumns();
        }

        /// <summary>Cell text of a row and column as shown.</summary>
        public string GetCellText(int row, int col)
        {
            return Convert.ToString(_grid.Rows[row].Cells[col].FormattedValue);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void BuildColumns()
        {
            var keep = new List<C1DataColumn>(_columns);
            _columns.Clear();
            for (int i = 0; i < _grid.Columns.Count; i++)
            {
                var column = new C1DataColumn(_grid.Columns[i]);
                if (i < keep.Count)
                {
                    if (!string.IsNullOrEmpty(keep[i].Caption)) column.Caption = keep[i].Caption;
                    if (!string.IsNullOrEmpty(keep[i].NumberFormat)) column.NumberFormat = keep[i].NumberFormat;
                }
                _columns.Add(column);
            }
        }

        private void SyncSelection()
        {
            SelectedRows.Clear();
            foreach (DataGridViewRow row in _grid.SelectedRows)
            {
                SelectedRows.Add(row.Index);
            }
        }
    }
}
