/*
 * Ties registered controls and grid columns to the editor's editing session. When editing starts,
 * the controls are enabled and the columns become writable. When editing stops, whether or not
 * edits were saved, the controls are disabled and the columns become read-only. Initialize
 * subscribes to both editor events. SetEnabledState can also be called directly, for example to
 * set the state before any editing begins. Dispose unsubscribes and drops every reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
    public class EditModeOnlyControlsMediator : IDisposable
    {        
        private IFogEditorEvents         m_editorEvents;
        /// <summary>
        /// Buttons and other controls share this list. Adding the same control twice keeps both
        /// entries, and both receive the same state.
        /// </summary>
        private List<Control>            m_enablebleControls = new List<Control>();
        private List<DataGridViewColumn> m_columns = new List<DataGridViewColumn>();

        ~EditModeOnlyControlsMediator()
        {
            Dispose(false);
        }

        public void Initialize(IFogEditorEvents editorEvents)
        {
            m_editorEvents = editorEvents;
            BindEditorEvent();
        }

        private void BindEditorEvent()
        {
            m_editorEvents.OnStartEditing += new IFOGEditorEvents_OnStartEditingEventHandler(EditorEvents_OnStartEditing);
            m_editorEvents.OnStopEditing += new IFOGEditorEvents_OnStopEditingEventHandler(EditorEvents_OnStopEditing);
        }

        private void UnbindEditorEvent()
        {
            try
            {
                m_editorEvents.OnStartEditing -= new IFOGEditorEvents_OnStartEditingEventHandler(EditorEvents_OnStartEditing);
                m_editorEvents.OnStopEditing -= new IFOGEditorEvents_OnStopEditingEventHandler(EditorEvents_OnStopEditing);
            }
            catch (Exception ex)
            {
                // Failures while unsubscribing, such as m_editorEvents still being null when
                // Initialize was never called, are traced instead of stopping disposal.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        public void AddButton(Button button)
        {
            m_enablebleControls.Add(button);
        }

        public void AddControl(Control control)
        {
            m_enablebleControls.Add(control);
        }

        public void AddColumn(DataGridViewColumn column)
        {
            m_columns.Add(column);
        }

        /// <summary>
        /// The save flag is not used, so saving and discarding both lock the controls again.
        /// </summary>
        private void EditorEvents_OnStopEditing(bool save)
        {
            SetEnabledState(false);
        }

        private void EditorEvents_OnStartEditing()
        {
            SetEnabledState(true);
        }

        public void SetEnabledState(bool enabled)
        {
            SetControlEnabledState(enabled);
            SetColumnsEnabledState(enabled);
        }

        private void SetControlEnabledState(bool enabled)
        {
            foreach (var control in m_enablebleControls)
            {
                control.Enabled = enabled;
            }
        }

        private void SetColumnsEnabledState(bool enabled)
        {
            foreach (var column in m_columns)
            {
                // ReadOnly is the inverse of enabled: passing true makes each registered column
                // editable.
                column.ReadOnly = !enabled;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnbindEditorEvent();
                GC.SuppressFinalize(this);
            }

            m_enablebleControls = null;
            m_columns = null;
            m_editorEvents = null;
        }
    }
}
