// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ProgressChangedType).
namespace ESRI.ArcGIS.Geoprocessor
{
    public enum ProgressChangedType
    {
        Message = 0,
        Progress = 1,
    }
}
