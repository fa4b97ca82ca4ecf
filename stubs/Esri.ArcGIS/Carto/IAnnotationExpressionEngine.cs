// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotationExpressionEngine).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotationExpressionEngine
    {
        string Name { get; }
        bool UseCodedValue { get; set; }
        string CreateFunction(string Name, object Args, string lines);
    }
}
