/*
 * Disposable access to one worksheet, with values read and written by row and column index. Column
 * names map to indexes, and row counts are given overall or per column. Layout supplies the header
 * row settings, and renaming raises WorksheetRenamed.
 */
namespace FOG.Interfaces
{
	using System;
	using ESRI.ArcGIS.Geodatabase;

public interface IExcelWorksheet : IDisposable
{
	int GetColumnCount();
	int GetColumnIndex( string name );
	/// <summary>
	/// The return type is int?, so callers must handle a null result.
	/// </summary>
	int? GetIntegerValue(int rowIndex, int columnIndex);
	int GetLastNotEmptyRowIndex(int columnIndex);
	int GetLastNotEmptyRowIndex(string columnName);
	int GetRowCount();
	int GetRowCount( string columnName );
	int GetRowCount( int columnIndex );
	string GetText(int rowIndex, int columnIndex);
	object GetValue(int rowIndex, int columnIndex);
	string GetValueAsString(int rowIndex, int columnIndex);
	void InitColumnNamesList();
	IExcelWorksheetLayout Layout { get; }
	string Name { get; set; }	// worksheet name
	void SetValue(int rowIndex, int columnIndex, object value);

	event OnWorksheetRenamed WorksheetRenamed;
}
}
