// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (DEBrowseOptions).
namespace ESRI.ArcGIS.Geodatabase
{
    public class DEBrowseOptions : IDEBrowseOptions
    {
        public esriDEExpandType ExpandType { get; set; }
        public bool RetrieveFullProperties { get; set; } = true;
        public bool RetrieveMetadata { get; set; }
    }
}
