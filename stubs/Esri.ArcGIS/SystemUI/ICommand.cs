// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (ICommand).
namespace ESRI.ArcGIS.SystemUI
{
    public interface ICommand
    {
    }
}
