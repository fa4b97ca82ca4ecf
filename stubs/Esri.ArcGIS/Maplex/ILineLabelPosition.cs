// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (ILineLabelPosition).
namespace ESRI.ArcGIS.Maplex
{
    public interface ILineLabelPosition
    {
    }
}
