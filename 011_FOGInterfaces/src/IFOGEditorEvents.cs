using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
/// <summary>
/// Start editing, with no arguments.
/// </summary>
public delegate void IFOGEditorEvents_OnStartEditingEventHandler ();

/// <summary>
/// Both stop events carry the save flag, so handlers can tell a save from a discard.
/// </summary>
public delegate void IFOGEditorEvents_BeforeStopEditingEventHandler (bool save);

public delegate void IFOGEditorEvents_OnStopEditingEventHandler (bool save);

/// <summary>
/// Start of an edit operation.
/// </summary>
public delegate void IFOGEditorEvents_OnStartOperationEventHandler ();

/// <summary>
/// This event is supposed to be raised from Editor when start of operation is completed
/// </summary>
public delegate void IFOGEditorEvents_BeforeStopOperationEventHandler ();

/// <summary>
/// Stop of an edit operation.
/// </summary>
public delegate void IFOGEditorEvents_OnStopOperationEventHandler ();

/// <summary>
/// This event is supposed to be raised from Editor when abort of operation is completed
/// </summary>
public delegate void IFOGEditorEvents_OnAbortOperationEventHandler ();

/// <summary>
/// Undo and redo notices carry no data.
/// </summary>
public delegate void IFOGEditorEvents_OnUndoEventHandler ();

public delegate void IFOGEditorEvents_OnRedoEventHandler ();

/// <summary>
/// Editor selection has changed.
/// </summary>
public delegate void IFOGEditorEvents_OnSelectionChangedEventHandler ();

/// <summary>
/// Feature events carry the affected object.
/// </summary>
public delegate void IFOGEditorEvents_OnCreateFeatureEventHandler (IObject obj);

public delegate void IFOGEditorEvents_OnChangeFeatureEventHandler (IObject obj);
public delegate void IFOGEditorEvents_OnDeleteFeatureEventHandler (IObject obj);

/// <summary>
/// Raised when edits are saved.
/// </summary>
public delegate void IFOGEditorEvents_OnSaveEditsEventHandler ();
}
