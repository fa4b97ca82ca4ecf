// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (CodedValueDomainClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class CodedValueDomainClass : ESRI.ArcGIS.Geodatabase.ICodedValueDomain
    {
    }
}
