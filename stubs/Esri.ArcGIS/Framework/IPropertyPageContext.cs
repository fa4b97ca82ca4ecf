// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IPropertyPageContext).
namespace ESRI.ArcGIS.Framework
{
    public interface IPropertyPageContext
    {
    }
}
