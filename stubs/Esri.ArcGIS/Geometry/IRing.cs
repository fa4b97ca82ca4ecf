// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IRing).
namespace ESRI.ArcGIS.Geometry
{
    public interface IRing : ICurve
    {
        bool IsExterior { get; }
        void Close();
    }
}
