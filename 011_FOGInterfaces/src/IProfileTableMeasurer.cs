/*
 * Returns a row's height for a drawer and drawing settings; Initialize takes the table area and a
 * row parser.
 */
namespace FOG.Interfaces
{
    public interface IProfileTableMeasurer
    {
        int GetRowHeight(IProfileTableRow tableRow, ISimpleDrawer simpleDrawer, IProfileTableRowsDrawingSettings drawingSettings);

        void Initialize(IProfileTableArea tableArea, IRowParser rowParser);
    }
}
