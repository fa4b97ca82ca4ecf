// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGPUtilities).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGPUtilities
    {
        IDataset OpenDatasetFromLocation(string catalogPath);
        object OpenFromString(string catalogPath);
        void RemoveInternalLayer(string Name);
        ESRI.ArcGIS.Catalog.IGxObject GetGxObjectFromLocation(string catalogPath);
    }
}
