// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (esriEditState).
namespace ESRI.ArcGIS.Editor
{
    public enum esriEditState
    {
        esriStateNotEditing = 0,
        esriStateEditing = 1,
        esriStateEditingUnfocused = 2,
    }
}
