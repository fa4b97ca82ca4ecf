/*
 * Splits the profile work area into a grid of three column widths and three row heights, then
 * resizes every sub-area into its cell. The legend, left and right y axes, x axis and table
 * measure themselves first. The middle column is what remains after the side columns and is shared
 * by the plot, x axis and table. The three row heights add up to the total height minus the table
 * height, and row index 3 is used for the table legend and table.
 */
using System;
using System.Drawing;
using FOG.GraphControls.Drawers;
using FOG.Interfaces;
using FOG.GraphControls.WorkArea;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers {
  /// <summary>
  /// The layout for the work area, that can be divided 3x4
  /// <pre>
  ///     |  1  |     2      |   3  |
  /// ===================================
  /// |          NO GAP           |  4 |
  /// |---------------------------------|
  /// |                           |  4 |
  /// |---------------------------------|
  /// | GAP |                 | GAP | 4 |
  /// |====================================
  /// |                           |  4 |
  /// |---------------------------------|
  /// | GAP |                 | GAP | 4 |
  /// |====================================
  /// | GAP |      YES        | GAP | 4 |
  /// |---------------------------------|
  /// </pre>
  /// 
  /// The first area - axis Y left
  /// The second area - draw area and the legend above it
  /// The third area - bound vertical axises and the axis x below them
  /// The forth area - table
  /// </summary>
  internal class LayoutProfileWorkAreaLayout : BaseProfileWorkAreaLayout {

    public override void UpdateSubareaLayouts(ISimpleDrawer simpleDrawer) {
      int requiredLegendHeight = LegendArea.GetRequiredHeight(simpleDrawer);
      int requiredLeftYAxisWidth = AxisYList.GetRequiredFromWidth(simpleDrawer);
      int requiredRightYAxisWidth = AxisYList.GetRequiredToWidth(simpleDrawer);
      // Falls back to the left axis width, not to the first column width. This keeps a right
      // margin even when no right axis needs space.
      if (requiredRightYAxisWidth == 0) {
        requiredRightYAxisWidth = requiredLeftYAxisWidth;
      }
      int requiredBottomXAxisHeight = AxisX.GetRequiredWidth(simpleDrawer);
      int requiredTableHeight = Math.Max(TableArea.GetRequiredHeight(simpleDrawer), TableLegendArea.GetRequiredHeight(simpleDrawer));
      int requiredTableLegendWidth = TableLegendArea.GetRequiredWidth(simpleDrawer);

      // The left axes and the table legend share the first column, so the plot and the table start
      // at the same x. Example: width 1000, left axis 60, table legend 120 and no right axis give
      // columns 120, 820 and 60.
      int columnWidth1 = Math.Max(requiredLeftYAxisWidth, requiredTableLegendWidth);
      int columnWidth2 = AreaBoundary.Width - columnWidth1 - requiredRightYAxisWidth;
      int columnWidth3 = requiredRightYAxisWidth;

      int rowHeight1 = requiredLegendHeight;
      // The plot row takes whatever height remains; if the other parts need more than the area, it
      // becomes negative.
      int rowHeight2 = AreaBoundary.Height - requiredBottomXAxisHeight - requiredTableHeight - requiredLegendHeight;
      int rowHeight3 = requiredBottomXAxisHeight;

      Rectangle[,] subareas = GetSubAreas(AreaBoundary, new[] { columnWidth1, columnWidth2, columnWidth3 }, new[] { rowHeight1, rowHeight2, rowHeight3 });

      // The legend spans all three columns of the top row.
      Rectangle legendRectangle = new Rectangle(subareas[0, 0].X, subareas[0, 0].Y, subareas[0, 0].Width + subareas[1, 0].Width + subareas[2, 0].Width, subareas[1, 0].Height);
      LegendArea.Resize(legendRectangle, simpleDrawer);
      BackgroundMarkLinesArea.Resize(subareas[1, 1], simpleDrawer);
      DrawArea.Resize(subareas[1, 1], simpleDrawer);
      DrawBackgroundArea.Resize(subareas[1, 1], simpleDrawer);
      AxisYList.SetFromExtent(subareas[0, 1], simpleDrawer);
      AxisYList.SetToExtent(subareas[2, 1], simpleDrawer);

      // The x axis uses its own required extent as height, rather than the full row 2 height.
      Rectangle axisXRectangle = new Rectangle(subareas[1, 2].X, subareas[1, 2].Y, subareas[1, 2].Width, 
                                               AxisX.GetRequiredWidth(simpleDrawer));
      AxisX.Resize(axisXRectangle, simpleDrawer);
      
      // Row index 3 holds the table legend and table, under the first and middle columns.
      TableLegendArea.Resize(subareas[0, 3], simpleDrawer);
      TableArea.Resize(subareas[1, 3], simpleDrawer);

      // The curve legend gets a zero-size rectangle anchored at the draw area's top-right corner.
      CurveLegendArea.Resize(new Rectangle(DrawArea.AreaBoundary.Right, DrawArea.AreaBoundary.Top, 0, 0), simpleDrawer);
    }
  }
}
