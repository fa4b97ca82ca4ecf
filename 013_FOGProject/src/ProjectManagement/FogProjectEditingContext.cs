/*
 * Watches an ArcGIS editor and, when an edit session starts on a project database whose age does
 * not fit the running application, warns the user and stops the session. The constructor gets an
 * editor events emitter from the default factory and subscribes OnStartEditing to it. Dispose
 * unsubscribes and releases the emitter. IsEditingCurrentProject reports whether the editor is
 * editing the current project's workspace.
 */
namespace FOG.Project.ProjectManagement
{
    using System;
    using ESRI.ArcGIS.Editor;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.ArcGisSystem.Events;
    using FOG.Common.Properties;
    using FOG.Interfaces;

    /// <summary>
    /// <para>
    /// Repräsentiert den Kontext eines FOG-Project-Edit-Vorgangs.
    /// </para>
    /// </summary>
    public sealed class FogProjectEditingContext : IFogProjectEditingContext, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Muss einmalig per Extension geschehen.
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="extension"></param>
        public FogProjectEditingContext(IEditor editor, IBelnoTra extension)
        {
            Extension = extension;
            Editor = editor;
            // The subscription made here lasts until Dispose(true) removes it and releases the
            // emitter.
            EditorEvents = FogContextEventFactoryProvider.Default.EventsFactory.CreateEditorEventsEmitter(Editor, Extension);
            EditorEvents.OnStartEditing += OnStartEditing;
        }

        ~FogProjectEditingContext()
        {
            // The finalizer passes false, so it only clears references and never unsubscribes or
            // releases the emitter.
            Dispose(false);
        }

        #endregion Constructors

        #region Properties

        private IBelnoTra Extension { get; set; }
        public IFogEditorEvents EditorEvents { get; private set; }

        private IEditor Editor { get; set; }
        /// <summary>
        /// Null when the extension has no project repository, through the null-conditional access.
        /// </summary>
        private IFogProject CurrentProject => Extension.ProjectRepository?.CurrentProject;

        /// <summary>
        /// All three must hold: a current project exists, the editor is in some edit state, and its
        /// edit workspace equals the project's workspace by GdbUtils.Equals.
        /// </summary>
        public bool IsEditingCurrentProject => CurrentProject is not null && Editor.EditState != esriEditState.esriStateNotEditing && GdbUtils.Equals(CurrentProject.Structure.Workspace, Editor.EditWorkspace);

        #endregion Properties

        #region Event Handlers

        private void OnStartEditing()
        {
            // Only a database fitting this version may be edited; an older or a newer one gets its
            // warning, and the edit session is then stopped.
            if (CurrentProject.RelativeAge == EProjectDatabaseAge.Fitting) return; // In neuen Datenbanken wird der Fog geschrieben

            if (CurrentProject.RelativeAge == EProjectDatabaseAge.TooOld)
            {
                CommonUtils.ShowWarningMessage(CurrentProject.OwnerHWnd, Resources.IT_IS_NOT_ALLOWED_EDITING_OLD_PROJECT);
            }
            else
            {
                string fogVersionString = CurrentProject.ConfigurationManager.Extension.FogApplication.Version.ApplicationVersion.ToString(3);
                string projectVersionString;

                try
                {
                    // The Version constructor throws on a null or unparsable string; the catch
                    // then puts a placeholder into the warning.
                    Version projectVersion = new(CurrentProject.Metadata.ProjectVersion);
                    projectVersionString = projectVersion.ToString(3);
                }
                catch (Exception)
                {
                    projectVersionString = "?.?";
                }

                CommonUtils.ShowWarningMessage(CurrentProject.OwnerHWnd, string.Format(Resources.IT_IS_NOT_ALLOWED_EDITING_NEWER_PROJECT_THAN_FOG_VERSION, projectVersionString, fogVersionString));
            }

            // Reached in both the too-old and the newer case; false ends the session without
            // saving edits.
            Editor.StopEditing(false);
        }

        #endregion Event Handlers

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops the finalizer from running later for an object that is already disposed.
                GC.SuppressFinalize(this);
                if (EditorEvents is not null)
                {
                    EditorEvents.OnStartEditing -= OnStartEditing;
                    EditorEvents.Release();
                }
            }

            // A second Dispose skips the unsubscribe block, because EditorEvents is already null
            // here.
            Extension = null;
            Editor = null;
            EditorEvents = null;
        }
        #endregion Dispose
    }
}
