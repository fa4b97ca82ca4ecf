/*
 * A strategy for drawing one table cell inside a rectangle. It draws the frame from cell settings
 * and the text from text settings, with the horizontal text alignment held as a property.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface of the cell drawing strategies
    /// </summary>
    public interface IProfileCellDrawer
    {
        void DrawCellFrame(ISimpleDrawer simpleDrawer, Rectangle rectangle, IFOGCellSetting settings);
        void DrawCellText(ISimpleDrawer simpleDrawer, Rectangle rectangle, string text, IFOGTextSetting textSetting);
        StringAlignment HorizontalAlignment { get; set; }
    }
}
