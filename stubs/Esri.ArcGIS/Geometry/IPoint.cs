// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPoint).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double M { get; set; }
        int ID { get; set; }
        int Compare(IPoint otherPoint);
        void PutCoords(double X, double Y);
        void QueryCoords(out double X, out double Y);
        void ConstrainAngle(double constraintAngle, IPoint anchor, bool allowOpposite);
        void ConstrainDistance(double constraintRadius, IPoint anchor);
    }
}
