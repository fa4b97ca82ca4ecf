/*
 * Builds a query filter over the items of the element it holds.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	public interface IFogDatasetFilter
	{
		IFogElement Element { get; set; }
		IQueryFilter CreateFilterForDatasetItems();
	}
}
