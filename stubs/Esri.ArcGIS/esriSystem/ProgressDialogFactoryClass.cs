// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ProgressDialogFactoryClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class ProgressDialogFactoryClass : ESRI.ArcGIS.esriSystem.IProgressDialogFactory
    {
    }
}
