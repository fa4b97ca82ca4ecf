// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDEBrowseOptions).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDEBrowseOptions
    {
        esriDEExpandType ExpandType { get; set; }
        bool RetrieveFullProperties { get; set; }
        bool RetrieveMetadata { get; set; }
    }
}
