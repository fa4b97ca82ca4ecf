/*
 * Keeps the project's object groups, links each group to the groups it names as associated, and
 * creates the dataset rows updater. Init needs m_objectGroups filled by the subclass first,
 * because name lookup reads that list. Init then builds the updater through the subclass hook,
 * initializes it with the project, and subscribes to stop-editing and undo. After either event
 * every group re-checks its objects. Dispose reverses this: it disposes the updater, detaches the
 * handlers and releases the groups and the routing selection.
 */
namespace FOG.Project.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using FOG.Common;
    using FOG.Interfaces;
    using FOG.Project.Objects.Synchronization;

    public abstract class FogObjectGroupFactory : IFogObjectGroupFactory, IDisposable, IFogObjectGroupFactoryEvents
    {
        /// <summary>
        /// Routing selection and dataset events exist from construction, while DatasetRowsUpdater
        /// stays null until Init succeeds.
        /// </summary>
        protected FogObjectGroupFactory()
        {
            this.RoutingSelection = new FogRoutingSelectionOids();
            this.DatasetEvents = new FogDatasetChangeEventsPump();
        }

        /// <summary>
        /// The finalizer passes false, so only the Disposed flag is set and no managed member is
        /// touched.
        /// </summary>
        ~FogObjectGroupFactory()
        {
            this.Dispose(false);
        }

        public IFogDatasetRowsUpdater DatasetRowsUpdater { get; private set; }

        /// <summary>
        /// Set by Init from the project's configuration manager and read by Project and Dispose;
        /// null before Init and after disposal.
        /// </summary>
        protected IBelnoTra m_extension;

        /// <summary>
        /// Called once by Init; the returned object must also implement IFogDatasetRowsUpdaterImpl,
        /// or the cast in Init throws InvalidCastException.
        /// </summary>
        protected abstract IFogDatasetRowsUpdater InstantiateDatasetRowsUpdater();

        public abstract void EditAllObjects(bool showSelectedOnly);

        /// <summary>
        /// Names resolve through GetGroup, so with duplicate group names only the first group in
        /// the list is found.
        /// </summary>
        protected List<IFogObjectGroup> m_objectGroups = new List<IFogObjectGroup>();

        protected void Init(IFogProject project)
        {
            try
            {
                m_extension = project.ConfigurationManager.Extension;

                // A group name with no matching group is skipped. For example, if group A lists
                // "B" and "X" and only B exists, only B is added to A's associated groups. Each
                // call to Init appends to the existing links.
                foreach (var objectGroup in m_objectGroups)
                {
                    foreach (var groupName in objectGroup.AssociatedGroupNames)
                    {
                        IFogObjectGroup associatedGroup = GetGroup(groupName);
                        if (associatedGroup != null)
                            objectGroup.AssociatedGroups.Add(associatedGroup);
                    }
                }

                DatasetRowsUpdater = InstantiateDatasetRowsUpdater();
                ((IFogDatasetRowsUpdaterImpl)DatasetRowsUpdater).Initialize(project);

                // These subscriptions come last, so if an earlier step throws, the factory has
                // attached no handlers.
                m_extension.Editor.EditorEvents.OnStopEditing += OnStopEditing;
                m_extension.Editor.EditorEvents.OnUndo += OnUndo;
            }
            catch (Exception e)
            {
                // Passed on to the caller, so a failed step is not left to later forwarders that
                // find no updater.
                Trace.WriteLine(e.ToString());
                throw;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by Disposed, so repeated calls do nothing. Afterwards m_objectGroups and
        /// m_extension are null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    ((IDisposable)this.DatasetRowsUpdater)?.Dispose();
                    // m_extension is null when Init never ran or failed before reading the
                    // extension.
                    var eventsDistributor = m_extension?.Editor.EditorEvents;
                    if (eventsDistributor != null)
                    {
                        eventsDistributor.OnStopEditing -= OnStopEditing;
                        eventsDistributor.OnUndo -= OnUndo;
                    }
                    this.m_extension = null;
                    this.m_objectGroups.Clear();
                    this.m_objectGroups = null;
                    RoutingSelection?.Clear();
                    RoutingSelection = null;
                }
                this.Disposed = true;
            }
        }

        protected bool Disposed { get; private set; }

        private void OnStopEditing(bool save)
        {
            CheckObjects();
        }

        private void OnUndo()
        {
            CheckObjects();
        }

        /// <summary>
        /// Any exception from a group is swallowed. It ends the loop for the remaining groups but
        /// never reaches the editor's event source.
        /// </summary>
        private void CheckObjects()
        {
            try
            {
                foreach (var group in m_objectGroups)
                    group.CheckObjects();
            }
            catch { }
        }

        public IFogProject Project
        {
            // Reads through m_extension, so it throws NullReferenceException before Init or after
            // disposal.
            get { return ((IFogRepository)m_extension.ProjectRepository).CurrentProject; }
        }

        public IFogObjectGroup GetGroup(string groupName)
        {
            // Uses ordinal string equality and returns null when no group has that name.
            return m_objectGroups.FirstOrDefault(t => t.GroupName == groupName);
        }

        public IList<IFogObjectGroup> Groups
        {
            get { return m_objectGroups; }
        }

        /// <summary>
        /// The base implementation treats every object as its own top object.
        /// </summary>
        public virtual IFogObject GetTopObject(IFogObject obj)
        {
            return obj;
        }

        public void ShowObjectsBySelection()
        {
            FogGroupEditingForm dlg = new FogGroupEditingForm(Project,true);
            dlg.Show(Project.OwnerHWnd);
        }

        public virtual IFogGroupObjectControl GetGroupControl(string groupName)
        {
            return null;
        }

        public IFogRoutingSelectionOids RoutingSelection { get; private set; }

        public IFogDatasetChangeEventsPump DatasetEvents { get; }

        public event FOGObjectsChanged OnFogObjectsChanged;
        /// <summary>
        /// Invokes subscribers synchronously with the given list and does nothing when there are
        /// none.
        /// </summary>
        public void FireOnFogObjectsChanged(List<IFogObject> fogObjects)
        {
            OnFogObjectsChanged?.Invoke(fogObjects);
        }

        public void AddGraphicsToMap(IFogObject objectToRepresentWithGraphics)
        {
        }

        public void RemoveGraphicsFromMap(IFogObject objectHavingGraphicRepresentation)
        {
        }

        public void DisposeAllFogObjects()
        {
            foreach (var group in m_objectGroups)
                group.DisposeAllFogObjects();
        }
    }
}
