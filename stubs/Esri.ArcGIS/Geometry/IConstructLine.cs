// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IConstructLine).
namespace ESRI.ArcGIS.Geometry
{
    public interface IConstructLine
    {
        void ConstructAngleBisector(IPoint from, IPoint through, IPoint to, double Length, bool useAcuteAngle);
    }
}
