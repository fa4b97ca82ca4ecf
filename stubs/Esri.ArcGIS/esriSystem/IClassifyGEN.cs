// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IClassifyGEN).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IClassifyGEN
    {
    }
}
