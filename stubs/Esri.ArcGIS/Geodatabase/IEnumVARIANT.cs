// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumVARIANT).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumVARIANT
    {
    }
}
