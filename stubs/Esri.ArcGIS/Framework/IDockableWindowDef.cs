// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindowDef).
namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindowDef
    {
    }
}
