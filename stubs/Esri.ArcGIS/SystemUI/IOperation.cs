// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (IOperation).
namespace ESRI.ArcGIS.SystemUI
{
    public interface IOperation
    {
    }
}
