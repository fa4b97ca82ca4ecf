// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IComPropertyPageSite).
namespace ESRI.ArcGIS.Framework
{
    public interface IComPropertyPageSite
    {
        void PageChanged();
    }
}
