// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IItemDef).
namespace ESRI.ArcGIS.Framework
{
    public interface IItemDef
    {
        bool Group { get; set; }
        string ID { get; set; }
        int SubType { get; set; }
    }
}
