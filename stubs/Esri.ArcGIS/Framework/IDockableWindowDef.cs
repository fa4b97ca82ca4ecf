// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindowDef).
namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindowDef
    {
        string Caption { get; }
        int ChildHWND { get; }
        string Name { get; }
        object UserData { get; }
        void OnCreate(object hook);
        void OnDestroy();
    }
}
