using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	/// <summary>
	/// Filter that checks single rows.
	/// </summary>
	public interface IFogSingleRowFilter : IFogRowFilter
	{
		/// <summary>
		/// Returns true when the source row passes this filter.
		/// </summary>
		bool IsCorrectRow(IRow sourceRow);
	}
}
