// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (NamesEnumeratorClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class NamesEnumeratorClass
    {
    }
}
