// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IArea).
namespace ESRI.ArcGIS.Geometry
{
    public interface IArea
    {
        double Area { get; }
        IPoint Centroid { get; }
        IPoint LabelPoint { get; }
        void QueryCentroid(IPoint Center);
        void QueryLabelPoint(IPoint LabelPoint);
    }
}
