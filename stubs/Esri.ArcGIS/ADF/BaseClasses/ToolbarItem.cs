// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.BaseClasses (ToolbarItem).
namespace ESRI.ArcGIS.ADF.BaseClasses
{
    /// <summary>One entry of a toolbar or menu: a ProgID or a CLSID in braces.</summary>
    public sealed class ToolbarItem
    {
        public ToolbarItem(string id, int subType, bool beginsGroup)
        {
            ID = id;
            SubType = subType;
            BeginsGroup = beginsGroup;
        }

        public string ID { get; }
        public int SubType { get; }
        public bool BeginsGroup { get; }
    }
}
