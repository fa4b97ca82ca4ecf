// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ICodedValueDomain).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ICodedValueDomain
    {
    }
}
