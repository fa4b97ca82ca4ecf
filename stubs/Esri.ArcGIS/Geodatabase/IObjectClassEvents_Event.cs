// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IObjectClassEvents_Event).
namespace ESRI.ArcGIS.Geodatabase
{
    public delegate void IObjectClassEvents_OnCreateEventHandler(IObject obj);
    public delegate void IObjectClassEvents_OnChangeEventHandler(IObject obj);
    public delegate void IObjectClassEvents_OnDeleteEventHandler(IObject obj);

    public interface IObjectClassEvents_Event
    {
        event IObjectClassEvents_OnCreateEventHandler OnCreate;
        event IObjectClassEvents_OnChangeEventHandler OnChange;
        event IObjectClassEvents_OnDeleteEventHandler OnDelete;
    }
}
