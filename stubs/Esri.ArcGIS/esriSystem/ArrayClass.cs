// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ArrayClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class ArrayClass : ESRI.ArcGIS.esriSystem.IArray
    {
    }
}
