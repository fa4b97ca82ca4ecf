/*
 * Draws the left header column of the profile table: a caption and a unit cell for each row, or
 * for vertical-pair rows a two-part caption rotated vertically. The required width comes from the
 * widest caption and widest unit. Each header is then split into caption and unit rectangles,
 * falling back to caption only when both don't fit. The caption helpers mutate alignment and
 * placement flags on drawers shared across rows, so each draw sets them first.
 */
using System;
using System.Drawing;
using System.Linq;
using FOG.Common;
using FOG.GraphControls;
using FOG.GraphControls.Drawers;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers {
  internal class LayoutProfileTableLegendAreaDrawer : BaseProfileTableLegendAreaDrawer {
    /// <summary>
    /// Point values converted to device units per call. The header is shifted right by 2 and
    /// narrowed by 4 in total, leaving about 2 points on each side.
    /// </summary>
    private const int FROM_HEADER_GAP = 2;
    private const int TO_HEADER_GAP = 4;
    /// <summary>
    /// A single instance is reused for every row, and its DrawTextBeforeCellStart flag persists
    /// between calls.
    /// </summary>
    private readonly IProfileVerticalCellDrawer m_verticalDrawer = new ProfileVerticalCellDrawer();

    protected override ProfileTableMeasurer InstantiateTableMeasurer() {
      return new HeProfileTableMeasurer();
    }

    public override int GetRequiredWidth(ISimpleDrawer simpleDrawer) {
      if (ProfileDataset != null && Settings != null && Settings.IsDrawTable.Value) {
        int maxHeaderCaptionWidth = GetMaxHeaderCaptionWidth(simpleDrawer);
        int maxUnitWidth = GetMaxUnitWidth(simpleDrawer);
        // The 6 extra points leave room for the header gaps around the caption and unit columns.
        return maxHeaderCaptionWidth + maxUnitWidth + simpleDrawer.ConvertFromPointsToUnits(6);
      }
      return 0;
    }

    private int GetMaxUnitWidth(ISimpleDrawer simpleDrawer) {
      IFOGCellSetting cellSetting = Settings.CellTable;
      return
        ProfileDataset.TableRows
          .Select(row => GetRowUnitWidth(row, simpleDrawer, cellSetting))
          .DefaultIfEmpty(0)
          .Max();
    }

    private int GetMaxHeaderCaptionWidth(ISimpleDrawer simpleDrawer) {
      IFOGCellSetting cellSetting = Settings.CellTable;
      return
          ProfileDataset.TableRows
            .Select(row => GetRowCaptionWidth(row, simpleDrawer, cellSetting))
            .DefaultIfEmpty(0)
            .Max();
    }

    private int GetRowCaptionWidth(IProfileTableRow row, ISimpleDrawer simpleDrawer, IFOGCellSetting setting) {
      string terminator = NotEnoughSpaceTerminator;
      string rowCaption = row.Caption;
      // A long caption is cut so the result, terminator included, is exactly MaxTextLength
      // characters. For example, with MaxTextLength 20 and a 3-character terminator, 17 characters
      // are kept. The width is measured on this shortened text.
      if (rowCaption.Length > MaxTextLength) {
        rowCaption = rowCaption.Substring(0, MaxTextLength - terminator.Length) + terminator;
      }

      return simpleDrawer.GetStringSize(rowCaption, setting.Text).Width;
    }

    private int GetRowUnitWidth(IProfileTableRow row, ISimpleDrawer simpleDrawer, IFOGCellSetting setting) {
      return simpleDrawer.GetStringSize(row.Unit, setting.Text).Width;
    }

    protected override void DrawRowHeader(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowHeaderDrawingContext currentRowContext) {
      int top = currentRowContext.RowTop;
      int height = currentRowContext.RowHeight;
      ProfileTableRowsDrawingSettings drawingSettings = currentRowContext.Settings;
      
      var areaRectangle = new Rectangle(AreaBoundary.X + simpleDrawer.ConvertFromPointsToUnits(FROM_HEADER_GAP), top, 
                                        AreaBoundary.Width - simpleDrawer.ConvertFromPointsToUnits(TO_HEADER_GAP), height);
      int maxRowHeaderWidth = GetMaxHeaderCaptionWidth(simpleDrawer);
      int maxUnitWidth = GetMaxUnitWidth(simpleDrawer);

      Rectangle captionRectangle;
      Rectangle unitRectangle;
      // When the widest caption plus the widest unit exceed the inset area, units are dropped and
      // the caption takes all the space. Otherwise the unit column is as wide as the widest unit,
      // sits at the right, and the caption gets the rest.
      if (maxRowHeaderWidth + maxUnitWidth > areaRectangle.Width) {
        captionRectangle = areaRectangle;
        unitRectangle = Rectangle.Empty;
      }
      else {
        unitRectangle = new Rectangle(areaRectangle.Right - maxUnitWidth, areaRectangle.Top, maxUnitWidth, areaRectangle.Height);
        captionRectangle = new Rectangle(areaRectangle.Left, areaRectangle.Top,
                                         areaRectangle.Width - unitRectangle.Width, areaRectangle.Height);
      }

      DrawCellFrame(simpleDrawer, captionRectangle, drawingSettings.CellSetting);
      DrawCellFrame(simpleDrawer, unitRectangle, drawingSettings.CellSetting);

      // Caption plus centred unit is drawn for every mode except HorizontalSingle, Hidden and
      // VerticalPair. HorizontalSingle and Hidden rows get only the frames.
      if (row.DataRepresentation != RowDataRepresentationMode.HorizontalSingle && row.DataRepresentation != RowDataRepresentationMode.Hidden && row.DataRepresentation != RowDataRepresentationMode.VerticalPair) {
        DrawCaptionsLeftAlignedAndUnitsToCenter(simpleDrawer, row, captionRectangle, unitRectangle, drawingSettings);
      }
      else if (row.DataRepresentation == RowDataRepresentationMode.VerticalPair) {
        // Vertical-pair captions are two captions joined with Environment.NewLine, as
        // ProfileManholeTwoValuesVerticalRowInfo builds them. Only when the split yields at least
        // two parts are the first two drawn vertically; any further parts are ignored.
        var parts = row.Caption.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length > 1) {
          DrawMultipartCaptionVerticalWithoutUnits(simpleDrawer, unitRectangle, parts, drawingSettings.CellSetting);
        } else {
          DrawCaptionsLeftAlignedAndUnitsToCenter(simpleDrawer, row, captionRectangle, unitRectangle, drawingSettings);
        }
      }
    }

    private void DrawMultipartCaptionVerticalWithoutUnits(ISimpleDrawer simpleDrawer, Rectangle unitRectangle, string[] rowCaptionParts, IFOGCellSetting cellSetting) {
      // draw first piece of the caption
      m_verticalDrawer.DrawTextBeforeCellStart = true;
      // With the flag set, the first part is drawn ending at the unit rectangle's left edge; with
      // it cleared, the second part starts there. Both parts are rotated by the vertical drawer,
      // so they read as two columns either side of that edge.
      m_verticalDrawer.DrawCellText(simpleDrawer, unitRectangle, rowCaptionParts[0], cellSetting.Text);
      // draw second piece of the caption
      m_verticalDrawer.DrawTextBeforeCellStart = false;
      m_verticalDrawer.DrawCellText(simpleDrawer, unitRectangle, rowCaptionParts[1], cellSetting.Text);
    }

    private void DrawCaptionsLeftAlignedAndUnitsToCenter(ISimpleDrawer simpleDrawer, IProfileTableRow row, Rectangle captionRectangle, Rectangle unitRectangle, ProfileTableRowsDrawingSettings drawingSettings) {
      // The shared cell drawer is left at Center after this method, so any later caller must set
      // its own alignment.
      CellDrawer.HorizontalAlignment = StringAlignment.Near;
      DrawCellContent(simpleDrawer, captionRectangle, row.Caption, drawingSettings);
      CellDrawer.HorizontalAlignment = StringAlignment.Center;
      DrawCellContent(simpleDrawer, unitRectangle, row.Unit, drawingSettings);
    }
  }
}
