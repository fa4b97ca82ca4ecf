// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateLayerProperties).
namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks ArcObjects members such as Priority.
    /// </summary>
    public interface IAnnotateLayerProperties
    {
        string WhereClause { get; set; }
        string Class { get; set; }
        bool DisplayAnnotation { get; set; }
        IFeatureLayer FeatureLayer { get; set; }
        double AnnotationMaximumScale { get; set; }
        double AnnotationMinimumScale { get; set; }
    }
}
