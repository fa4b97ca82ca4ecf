using System.Collections.Generic;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Where a row of the table body is drawn: its top and height, the device x of the manholes
    /// that bound its cells and the right edge of the table.
    /// </summary>
    public class RowBodyDrawingContext
    {
        public int RowTop { get; set; }

        public int RowHeight { get; set; }

        public int TableRight { get; set; }

        public List<int> TableXCoordinates { get; set; }

        public ProfileTableRowsDrawingSettings Settings { get; set; }
    }

    /// <summary>
    /// Where the header of a row is drawn in the table legend.
    /// </summary>
    public class RowHeaderDrawingContext
    {
        public int RowTop { get; set; }

        public int RowHeight { get; set; }

        public ProfileTableRowsDrawingSettings Settings { get; set; }
    }
}
