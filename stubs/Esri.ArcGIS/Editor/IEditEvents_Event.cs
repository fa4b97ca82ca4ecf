// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IEditEvents_Event).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
    public delegate void IEditEvents_OnUndoEventHandler();
    public delegate void IEditEvents_OnRedoEventHandler();
    public delegate void IEditEvents_OnStartEditingEventHandler();
    public delegate void IEditEvents_OnStopEditingEventHandler(bool save);
    public delegate void IEditEvents_OnSelectionChangedEventHandler();
    public delegate void IEditEvents_OnCreateFeatureEventHandler(IObject obj);
    public delegate void IEditEvents_OnChangeFeatureEventHandler(IObject obj);
    public delegate void IEditEvents_OnDeleteFeatureEventHandler(IObject obj);

    /// <summary>
    /// Only part of ArcObjects' IEditEvents is declared here. Sketch, current-layer and
    /// current-task events are among those left out.
    /// </summary>
    public interface IEditEvents_Event
    {
        event IEditEvents_OnUndoEventHandler OnUndo;
        event IEditEvents_OnRedoEventHandler OnRedo;
        event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
    }
}
