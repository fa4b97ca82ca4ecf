// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IElementProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IElementProperties
    {
        string Name { get; set; }
        string Type { get; set; }
        object CustomProperty { get; set; }
        bool AutoTransform { get; set; }
    }
}
