using System;
using System.Drawing;

namespace FOG.GraphControls
{
    /// <summary>
    /// Splits a rectangle into a grid of sub-areas.
    /// </summary>
    internal static class SubAreaUtils
    {
        public static Rectangle CloneRectangle(Rectangle rectangle)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public static RectangleF MakeFromRectangle(Rectangle rectangle)
        {
            return new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        /// <summary>
        /// Columns of the given widths and rows of the given heights; one more column and one more row
        /// take what is left (never less than nothing). The result is indexed [column, row].
        /// </summary>
        public static Rectangle[,] GetSubAreas(Rectangle originalArea, int[] columnWidth, int[] rowHeight)
        {
            int[] widths = WithRemainder(columnWidth, originalArea.Width);
            int[] heights = WithRemainder(rowHeight, originalArea.Height);
            Rectangle[,] result = new Rectangle[widths.Length, heights.Length];
            int x = originalArea.X;
            for (int column = 0; column < widths.Length; column++)
            {
                int y = originalArea.Y;
                for (int row = 0; row < heights.Length; row++)
                {
                    result[column, row] = new Rectangle(x, y, widths[column], heights[row]);
                    y += heights[row];
                }
                x += widths[column];
            }
            return result;
        }

        /// <summary>
        /// Two columns and two rows: the first column is width wide, the first row height high. The
        /// result is indexed [row, column].
        /// </summary>
        public static Rectangle[,] GetSubArea2X2(Rectangle originalArea, int width, int height)
        {
            Rectangle[,] byColumn = GetSubAreas(originalArea, new[] { width }, new[] { height });
            Rectangle[,] result = new Rectangle[2, 2];
            for (int row = 0; row < 2; row++)
            {
                for (int column = 0; column < 2; column++)
                    result[row, column] = byColumn[column, row];
            }
            return result;
        }

        private static int[] WithRemainder(int[] sizes, int total)
        {
            int[] result = new int[sizes.Length + 1];
            int used = 0;
            for (int i = 0; i < sizes.Length; i++)
            {
                result[i] = Math.Max(0, Math.Min(sizes[i], total - used));
                used += result[i];
            }
            result[sizes.Length] = Math.Max(0, total - used);
            return result;
        }
    }
}
