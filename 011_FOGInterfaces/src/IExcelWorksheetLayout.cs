/*
 * Worksheet layout: the column-name row index, the minimum row index, and a search for the last
 * non-empty row.
 */
namespace FOG.Interfaces
{
public interface IExcelWorksheetLayout
{
	int ColumnRowIndex { get; set; }
	int GetLastNotEmptyRowIndex( IExcelWorksheet workheet, int columnIndex );
	int MinimumRowIndex { get; set; }
}
}
