// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ITemplates).
namespace ESRI.ArcGIS.Framework
{
    public interface ITemplates
    {
        int Count { get; }
        string get_Item(int index);
    }
}
