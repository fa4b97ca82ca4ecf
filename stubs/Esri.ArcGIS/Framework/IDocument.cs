// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDocument).
namespace ESRI.ArcGIS.Framework
{
    public interface IDocument
    {
    }
}
