// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDisplayTable).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IDisplayTable
    {
        ITable DisplayTable { get; }
        ISelectionSet DisplaySelectionSet { get; }
        ICursor SearchDisplayTable(IQueryFilter pQueryFilter, bool recycling);
    }
}
