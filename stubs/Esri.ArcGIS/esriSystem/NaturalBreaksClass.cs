// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (NaturalBreaksClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class NaturalBreaksClass
    {
    }
}
