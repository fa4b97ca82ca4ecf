// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IEditEvents2_Event).
namespace ESRI.ArcGIS.Editor
{
    public delegate void IEditEvents2_BeforeStopEditingEventHandler(bool save);
    public delegate void IEditEvents2_OnSaveEditsEventHandler();
    public delegate void IEditEvents2_OnStartOperationEventHandler();
    public delegate void IEditEvents2_BeforeStopOperationEventHandler();
    public delegate void IEditEvents2_OnStopOperationEventHandler();
    public delegate void IEditEvents2_OnAbortEventHandler();

    /// <summary>
    /// Only some of the events of ArcObjects' IEditEvents2 are declared here. Among those left out
    /// are the vertex and current-Z events.
    /// </summary>
    public interface IEditEvents2_Event
    {
        event IEditEvents2_BeforeStopEditingEventHandler BeforeStopEditing;
        event IEditEvents2_OnSaveEditsEventHandler OnSaveEdits;
        event IEditEvents2_OnStartOperationEventHandler OnStartOperation;
        event IEditEvents2_BeforeStopOperationEventHandler BeforeStopOperation;
        event IEditEvents2_OnStopOperationEventHandler OnStopOperation;
        event IEditEvents2_OnAbortEventHandler OnAbort;
    }
}
