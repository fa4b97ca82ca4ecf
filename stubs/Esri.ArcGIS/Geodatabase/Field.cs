// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (Field).
namespace ESRI.ArcGIS.Geodatabase
{
    public class Field
    {
    }
}
