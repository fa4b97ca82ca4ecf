// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxDataset).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxDataset
    {
        IDataset Dataset { get; }
        IDatasetName DatasetName { get; }
        esriDatasetType Type { get; }
    }
}
