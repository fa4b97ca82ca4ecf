// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDataElement).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDataElement
    {
        string Name { get; set; }
        string CatalogPath { get; set; }
        string Type { get; }
    }
}
