// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IField).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IField
    {
    }
}
