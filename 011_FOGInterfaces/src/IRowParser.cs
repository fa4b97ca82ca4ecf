/*
 * Turns table rows and cells into display text, either as line arrays or as single strings, and
 * converts raw values to strings; Initialize takes the row drawing settings.
 */
namespace FOG.Interfaces
{
    public interface IRowParser
    {
        void Initialize(IProfileTableRowsDrawingSettings drawingSettings);

        string[] GetCaption(IProfileTableRow tableRow);

        string GetCaptionAsSingleString(IProfileTableRow tableRow);

        string[] GetCellText(ITableRowItem cell);

        string GetCellTextAsSingleString(ITableRowItem cell);

        string ConvertValueToString(object value);
    }
}
