// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IProgressDialogFactory).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IProgressDialogFactory
    {
    }
}
