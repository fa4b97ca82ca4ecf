// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IMenuDef).
namespace ESRI.ArcGIS.Framework
{
    public interface IMenuDef
    {
        string Caption { get; }
        int ItemCount { get; }
        string Name { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}
