// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IToolBarDef).
namespace ESRI.ArcGIS.Framework
{
    public interface IToolBarDef
    {
        string Caption { get; }
        int ItemCount { get; }
        string Name { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}
