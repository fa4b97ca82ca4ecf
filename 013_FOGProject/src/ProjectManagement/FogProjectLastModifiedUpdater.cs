/*
 * Stamps the current project's last-modified time whenever the host editor saves edits, stops
 * editing with saving, or saves the document. Setting Repository hooks its current-project-changed
 * event. The first such event takes the extension from the repository's configuration manager and
 * subscribes to the three save events, and each of those handlers ends in one marking routine. The
 * last non-null current project is remembered, so it can still be stamped after the repository
 * reports none while its map file is still open. Dispose unsubscribes and clears both references.
 */
using System;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement {
  internal class FogProjectLastModifiedUpdater : IDisposable {
    private IFogProjectRepository m_repository;

    ~FogProjectLastModifiedUpdater() {
      Dispose(false);
    }

    public ApplicationContext Context { get; set; }

    public IFogProjectRepository Repository {
      get { return m_repository; }
      // Unhooks the previous repository before swapping, so a replaced repository no longer drives
      // this object; assigning null, as Dispose does, only detaches.
      set {
        if (m_repository != null)
          m_repository.OnCurrentProjectChanged -= RepositoryOnOnCurrentProjectChanged;
        m_repository = value;
        if (m_repository != null)
          m_repository.OnCurrentProjectChanged += RepositoryOnOnCurrentProjectChanged;
      }
    }

    private IBelnoTra Extension { get; set; }

    private IFogProject LastOpenedProject { get; set; }

    private void RepositoryOnOnCurrentProjectChanged() {
      if (Repository.CurrentProject != null)
        LastOpenedProject = Repository.CurrentProject;

      // Subscription happens once, on the first project change, because the extension is fetched
      // from the repository only here.
      if (Extension == null) {
        Extension = Repository.ConfigurationManager.Extension;
        SubscribeToProjectModifyingEvents();
      }
    }

    private void SubscribeToProjectModifyingEvents() {
      Extension.Editor.EditorEvents.OnSaveEdits += EditorEventsOnOnSaveEdits;
      Extension.Editor.EditorEvents.OnStopEditing += EditorEventsOnOnStopEditing;
      Extension.DocumentEvents.SaveDocument += DocumentEventsOnSaveDocument;
    }

    private void UnsubscribeFromProjectModifyingEvents() {
      if (Extension == null)
        return;

      try {
        Extension.Editor.EditorEvents.OnSaveEdits -= EditorEventsOnOnSaveEdits;
        Extension.Editor.EditorEvents.OnStopEditing -= EditorEventsOnOnStopEditing;
        Extension.DocumentEvents.SaveDocument -= DocumentEventsOnSaveDocument;
      } catch (Exception exception) {
        // ignore events do not get cleaned up properly
        System.Diagnostics.Trace.WriteLine(exception.ToString());
      }
    }

    private void EditorEventsOnOnStopEditing(bool save) {
      if (!save)
        return;

      MarkCurrentProjectModified();
    }

    private void EditorEventsOnOnSaveEdits() {
      MarkCurrentProjectModified();
    }

    private void DocumentEventsOnSaveDocument(object sender, EventArgs eventArgs) {
      MarkCurrentProjectModified();
    }

    private void MarkCurrentProjectModified() {
      try {
        IFogProject currentProject = Repository.CurrentProject;

        // Falls back to the remembered project when the repository reports none but the same map
        // file is still current.
        if (IsCurrentProjectClosedButNotUnloaded(currentProject))
          currentProject = LastOpenedProject;

        if (currentProject == null)
          return;

        currentProject.Metadata.SaveLastModifiedNow(true);
      } catch (Exception exception) {
        // Any failure goes to Context.ShowUnknownErrorMessage instead of propagating out of the
        // host's event handler.
        Context.ShowUnknownErrorMessage(exception);
      }
    }

    private bool IsCurrentProjectClosedButNotUnloaded(IFogProject currentProject) {
      // True only when no project is current, one was opened earlier, and the configuration
      // manager's CurrentMxdFile equals that project's MxdFilePath.
      return currentProject == null
             && LastOpenedProject != null
             && Repository.ConfigurationManager.CurrentMxdFile == LastOpenedProject.MxdFilePath;
    }

    public void Dispose() {
      Dispose(true);
    }

    /// <summary>
    /// The finalizer passes false, which skips unsubscribing and only drops the references.
    /// </summary>
    private void Dispose(bool disposing) {
      if (disposing) {
        GC.SuppressFinalize(this);
        UnsubscribeFromProjectModifyingEvents();
      }

      Extension = null;
      Repository = null;
    }
  }
}
