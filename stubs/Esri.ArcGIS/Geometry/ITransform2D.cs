// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITransform2D).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITransform2D
    {
        void Move(double dx, double dy);
        void MoveVector(ILine v);
        void Rotate(IPoint Origin, double rotationAngle);
        void Scale(IPoint Origin, double sx, double sy);
    }
}
