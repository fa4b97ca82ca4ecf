// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (UIDClass).
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>A class identifier: a GUID in braces or a ProgID.</summary>
    public class UIDClass : UID
    {
    }
}
