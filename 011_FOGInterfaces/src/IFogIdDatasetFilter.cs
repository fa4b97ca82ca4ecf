/*
 * Extends IFogDatasetFilter with query filters that select dataset items by one ID or by a list of
 * IDs.
 */
using System.Collections;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    using ESRI.ArcGIS.Geodatabase;

    public interface IFogIdDatasetFilter : IFogDatasetFilter
	{
		IQueryFilter CreateFilterForSingleDatasetItem(string id);
		IQueryFilter CreateFilterForDatasetItems(IEnumerable<string> ids);
	}
}
