// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (GPUtilitiesClass).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>Opens data by catalog path and drops the internal layers tools made.</summary>
    public class GPUtilitiesClass : IGPUtilities2
    {
        public IDataset OpenDatasetFromLocation(string catalogPath)
        {
            // Only internal layers and tables in known in-memory workspaces are found here,
            // whereas ArcObjects also opens data stored on disk.
            return GeoprocessingEngine.OpenDataset(catalogPath) as IDataset
                ?? throw new System.Runtime.InteropServices.COMException("No dataset at " + catalogPath, unchecked((int)0x80040351));
        }

        public object OpenFromString(string catalogPath)
        {
            return GeoprocessingEngine.OpenDataset(catalogPath)
                ?? throw new System.Runtime.InteropServices.COMException("No dataset at " + catalogPath, unchecked((int)0x80040351));
        }

        public void RemoveInternalLayer(string Name)
        {
            GeoprocessingEngine.RemoveLayer(Name);
        }

        public ESRI.ArcGIS.Catalog.IGxObject GetGxObjectFromLocation(string catalogPath)
        {
            return new ESRI.ArcGIS.Catalog.GxObjectClass(catalogPath);
        }
    }
}
