// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISQLSyntax).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISQLSyntax
    {
    }
}
