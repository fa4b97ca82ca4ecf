// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IStepProgressor).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IStepProgressor
    {
    }
}
