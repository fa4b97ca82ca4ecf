/*
 * Paints grid button cells that can be shown greyed out. The column's constructor sets a custom
 * cell as its template, and each cell carries an Enabled flag that starts true. Clone copies that
 * flag. Paint checks it: when Enabled is false, the cell draws its own background, border,
 * disabled button and grey text; when it is true, painting goes to the stock button cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing;

public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
{
    public DataGridViewDisableButtonColumn()
    {
        // Every cell the grid creates for this column is cloned from this template, so each one is
        // a DataGridViewDisableButtonCell.
        CellTemplate = new DataGridViewDisableButtonCell();
    }
}

public class DataGridViewDisableButtonCell : DataGridViewButtonCell
{
    private bool enabledValue;

    public bool Enabled
    {
        get => enabledValue;
        set => enabledValue = value;
    }

    public override object Clone()
    {
        var dataGridViewDisableButtonCell = (DataGridViewDisableButtonCell) base.Clone();
        // Without this copy the clone keeps the constructor's value, true, so a disabled template
        // would produce enabled cells.
        dataGridViewDisableButtonCell.Enabled = Enabled;
        return dataGridViewDisableButtonCell;
    }

    public DataGridViewDisableButtonCell()
    {
        enabledValue = true;
    }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
        DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
        DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
    {
        if (!enabledValue)
        {
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                var solidBrush = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(solidBrush, cellBounds);
                solidBrush.Dispose();
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            var rectangle = cellBounds;
            // BorderWidths puts the left, top, right and bottom widths in X, Y, Width and Height.
            // For example, a 100x22 cell with right and bottom borders of 1 gives a 99x21 button
            // area.
            var rectangle2 = BorderWidths(advancedBorderStyle);
            rectangle.X += rectangle2.X;
            rectangle.Y += rectangle2.Y;
            rectangle.Height -= rectangle2.Height;
            rectangle.Width -= rectangle2.Width;
            ButtonRenderer.DrawButton(graphics, rectangle, PushButtonState.Disabled);
            // Only string values get a caption; any other formatted value leaves the disabled
            // button blank.
            if (FormattedValue is string)
            {
                TextRenderer.DrawText(graphics, (string) FormattedValue, DataGridView.Font, rectangle,
                    SystemColors.GrayText);
                return;
            }
        }
        else
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
