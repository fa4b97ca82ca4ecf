/*
 * Exposes editor events as .NET events: undo and redo, selection change, start and stop of editing
 * with a before-stop hook, and saving edits. It also covers feature creation, change and deletion,
 * and the start, before-stop, stop and abort of operations. Release is declared alongside them.
 */
using ESRI.ArcGIS.Editor;

namespace FOG.Interfaces
{
	public interface IFogEditorEvents
	{
		event IFOGEditorEvents_OnUndoEventHandler OnUndo;
		event IFOGEditorEvents_OnRedoEventHandler OnRedo;
		event IFOGEditorEvents_OnSelectionChangedEventHandler OnSelectionChanged;
		event IFOGEditorEvents_OnStartEditingEventHandler OnStartEditing;
		event IFOGEditorEvents_BeforeStopEditingEventHandler BeforeStopEditing;
		event IFOGEditorEvents_OnStopEditingEventHandler OnStopEditing;
		event IFOGEditorEvents_OnSaveEditsEventHandler OnSaveEdits;
		event IFOGEditorEvents_OnChangeFeatureEventHandler OnChangeFeature;
		event IFOGEditorEvents_OnCreateFeatureEventHandler OnCreateFeature;
		event IFOGEditorEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
		event IFOGEditorEvents_OnStartOperationEventHandler OnStartOperation;
		event IFOGEditorEvents_BeforeStopOperationEventHandler BeforeStopOperation;
		event IFOGEditorEvents_OnStopOperationEventHandler OnStopOperation;
		event IFOGEditorEvents_OnAbortOperationEventHandler OnAbortOperation;

		void Release();
	}
}
