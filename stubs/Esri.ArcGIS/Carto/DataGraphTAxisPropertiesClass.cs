// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (DataGraphTAxisPropertiesClass).
namespace ESRI.ArcGIS.Carto
{
    public class DataGraphTAxisPropertiesClass : IDataGraphTAxisProperties
    {
        public string Title { get; set; }
        public string DateTimeFormat { get; set; }
        public bool Visible { get; set; } = true;
    }
}
