/*
 * Shared base for the two halves of the profile table. Every visible row is measured and drawn the
 * same way in both, which is what lets the body cells and the legend headers line up.
 * InitializeTableArea must run before anything else: it binds the area whose Settings, TableRows
 * and texts every other member reads, and it sets up the measurer. Each row gets a fresh content
 * setting built from its own caption, unit and setting name, paired with the table's cell setting.
 * Rows whose settings cannot show a cell are dropped from both halves alike.
 */
using System.Collections.Generic;
using System.Drawing;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// What the table body and the table legend share: the rows to show, their heights and how a
    /// cell is framed and written. Both measure the rows alike, so their rows line up.
    /// </summary>
    public abstract class BaseProfileTableAreaDrawer : BaseProfileAreaDrawer, IProfileTableAreaDrawer
    {
        private const string NOT_ENOUGH_SPACE_TERMINATOR = "...";
        private const int DEFAULT_PRECISION = 2;

        private IProfileTableArea m_tableArea;

        /// <summary>
        /// The cell drawer and the row parser are given the same terminator, so text shortened for
        /// lack of space ends the same way whether it is measured or drawn.
        /// </summary>
        protected BaseProfileTableAreaDrawer()
        {
            CellDrawer = new BaseProfileCellDrawer(NOT_ENOUGH_SPACE_TERMINATOR);
            RowParser = new SimpleRowParser { NotEnoughSpaceTerminator = NOT_ENOUGH_SPACE_TERMINATOR };
        }

        protected BaseProfileCellDrawer CellDrawer { get; private set; }

        protected IRowParser RowParser { get; private set; }

        protected ProfileTableMeasurer TableMeasurer { get; private set; }

        protected ITableAreaSetting Settings
        {
            get { return m_tableArea == null ? null : m_tableArea.Settings; }
        }

        /// <summary>
        /// The base is initialized first, then the table area is stored. The measurer is then given
        /// the same RowParser that GenerateCellString uses, so row heights come from the same text
        /// splitting as the drawn text.
        /// </summary>
        protected void InitializeTableArea(IProfileTableArea tableArea)
        {
            Initialize(tableArea);
            m_tableArea = tableArea;
            TableMeasurer = InstantiateTableMeasurer();
            TableMeasurer.Initialize(tableArea, RowParser);
        }

        /// <summary>
        /// Subclasses may override this to supply their own measurer; it is called once per
        /// InitializeTableArea.
        /// </summary>
        protected virtual ProfileTableMeasurer InstantiateTableMeasurer()
        {
            return new ProfileTableMeasurer();
        }

        public override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null && Settings.IsDrawTable.Value;
        }

        /// <summary>
        /// The rows that are shown, with their drawing settings and heights, from the top down.
        /// </summary>
        protected IEnumerable<KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings>> GetVisibleRows()
        {
            // Lazy: each enumeration rebuilds the drawing settings for every row, and it yields
            // nothing if the dataset, its rows or the settings are missing.
            if (ProfileDataset == null || ProfileDataset.TableRows == null || Settings == null)
                yield break;
            foreach (IProfileTableRow row in ProfileDataset.TableRows)
            {
                ProfileTableRowsDrawingSettings drawingSettings = CreateDrawingSettings(row);
                if (drawingSettings.CanShowCell)
                    yield return new KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings>(row, drawingSettings);
            }
        }

        /// <summary>
        /// The cell setting of the table and the content setting the row describes.
        /// </summary>
        protected virtual ProfileTableRowsDrawingSettings CreateDrawingSettings(IProfileTableRow row)
        {
            // A row with no setting name gets an empty name in place of null.
            FOGCellInfoSetting content = new FOGCellInfoSetting(row.SettingName ?? string.Empty);
            content.Name.DefaultValue = row.SettingName;
            content.Caption.DefaultValue = row.Caption;
            content.Unit.DefaultValue = row.Unit;
            content.IsVisible.DefaultValue = true;
            content.Precision.DefaultValue = DEFAULT_PRECISION;
            content.DiscardAllValuesToDefaults();
            return new ProfileTableRowsDrawingSettings(Settings.CellTable, content, row);
        }

        protected int GetRowHeight(ISimpleDrawer simpleDrawer, IProfileTableRow row, ProfileTableRowsDrawingSettings drawingSettings)
        {
            return TableMeasurer.GetRowHeight(row, simpleDrawer, drawingSettings);
        }

        /// <summary>
        /// Sums the heights of the visible rows, but never reports less than the area's minimum.
        /// For example, rows of 20 and 25 against a minimum of 60 give 60.
        /// </summary>
        public virtual int GetRequiredHeight(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea())
                return 0;
            int height = 0;
            foreach (KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings> pair in GetVisibleRows())
                height += GetRowHeight(simpleDrawer, pair.Key, pair.Value);
            return System.Math.Max(height, m_tableArea.MinRequiredHeight);
        }

        protected string GenerateCellString(ITableRowItem cell, IProfileTableRowsDrawingSettings drawingSettings)
        {
            // A missing cell shows the area's no-value text instead of being parsed.
            if (cell == null)
                return m_tableArea.NoValueText;
            // The parser is shared, so it must be re-initialized with this row's settings before
            // every cell it formats.
            RowParser.Initialize(drawingSettings);
            return RowParser.GetCellTextAsSingleString(cell);
        }

        protected void DrawCellFrame(ISimpleDrawer simpleDrawer, Rectangle rectangle, IFOGCellSetting cellSetting)
        {
            if (rectangle.IsEmpty || cellSetting == null)
                return;
            CellDrawer.DrawCellFrame(simpleDrawer, rectangle, cellSetting);
        }

        protected void DrawCellContent(ISimpleDrawer simpleDrawer, Rectangle rectangle, string text,
            IProfileTableRowsDrawingSettings drawingSettings)
        {
            // Empty text or a missing cell setting draws nothing, while the frame may still have
            // been drawn.
            if (rectangle.IsEmpty || string.IsNullOrEmpty(text) || drawingSettings.CellSetting == null)
                return;
            CellDrawer.DrawCellText(simpleDrawer, rectangle, text, drawingSettings.CellSetting.Text);
        }
    }
}
