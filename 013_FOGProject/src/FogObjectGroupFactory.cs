using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project
{
	///<summary>
	///This is the mother of all group factories. There is no feature to update
	///summary values (such as upstream catchment area, etc).
	///</summary>
	public abstract class FogObjectGroupFactory : IFogObjectGroupFactory, IDisposable, IFogObjectGroupFactoryEvents
	{
		protected abstract IFogDatasetRowsUpdater InstantiateDatasetRowsUpdater();
		protected IFogDatasetRowsUpdater DatasetRowsUpdater { get; set; }
		protected IBelnoTra m_extension;
		protected List<IFogObjectGroup> m_objectGroups = new List<IFogObjectGroup>();

		protected FogObjectGroupFactory()
		{
			FirstSelectedManholeOID = -1; //NOTE: do not change
		}


        ~FogObjectGroupFactory()
        {
            Dispose(false);
        }

		protected void Init(IFogProject project)
		{
            try
            {
                m_extension = project.ConfigurationManager.Extension;

                //WE need this for drainage areas to be associated with nodes: see pgsCreateNode() of the drainage area endpoint group
                foreach (IFogObjectGroup og in m_objectGroups)
                    foreach (string groupName in og.AssociatedGroupNames) 
                    {
                        // Names that match no group in this factory are skipped, so an associated
                        // group is linked only when it is already in m_objectGroups at Init time.
                        IFogObjectGroup associatedGroup = GetGroup(groupName);
                        if (associatedGroup != null)
                            og.AssociatedGroups.Add(associatedGroup);
                    }

                // Built after the associated groups are linked so the updater's initialisation
                // sees a fully linked group list.
                DatasetRowsUpdater = InstantiateDatasetRowsUpdater();
                DatasetRowsUpdater.Initialize(project);

                // Editor handlers are attached only once everything above succeeded; if an earlier
                // step throws, the exception is passed on to the caller and the handlers are not
                // attached.
                m_extension.Editor.EditorEvents.OnStopEditing += OnStopEditing;
                m_extension.Editor.EditorEvents.OnUndo += OnUndo;
            }
            catch (Exception )
            {
                throw;
            }
		}

		///<summary>
		///Here we do not need to dispose network, it will be replaced
		///</summary>

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls do nothing; the finalizer passes false and so touches no managed
			// members.
			if (!Disposed)
			{
				if (disposing)
				{
					// Checked for null because Init may have failed before the updater was
					// created.
					if (DatasetRowsUpdater != null)
						DatasetRowsUpdater.Dispose();
					if (m_extension != null)
					{
						IFogEditorEvents editorEvents = m_extension.Editor.EditorEvents;
						if (editorEvents != null)
						{
							// Detaching here lets the editor events drop their references to this
							// factory, so stop-edit and undo no longer reach a disposed instance.
							editorEvents.OnStopEditing -= OnStopEditing;
							editorEvents.OnUndo -= OnUndo;
						}
					}

                    m_extension = null;
					m_objectGroups.Clear();
					// After disposal m_objectGroups is null, so Groups returns null and GetGroup,
					// CheckObjects and DisposeAllFogObjects throw if still called.
					m_objectGroups = null;
					SelectedManholeOIDs = null;
					SelectedPipeOIDs = null;
				}
				Disposed = true;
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

        private void CheckObjects()
        {
            // Failures while rechecking are swallowed so a bad group cannot break the editor's
            // stop-edit or undo; the remaining groups are then not checked.
            try
            {
                foreach (IFogObjectGroup group in m_objectGroups)
                    group.CheckObjects();
            }
            catch { }
        }

		/// <summary>
		/// Read on every use rather than cached, so it follows the repository's current project;
		/// throws once m_extension has been cleared by Dispose.
		/// </summary>
		public IFogProject Project { get { return m_extension.ProjectRepository.CurrentProject; } }

		public IFogObjectGroup GetGroup(string groupName)
		{
			// Exact, case-sensitive match; the first group with that name wins if names repeat.
			for (int i = 0; i < m_objectGroups.Count; i++)
				if (m_objectGroups[i].GroupName == groupName)
					return m_objectGroups[i];
			return null;
		}

		public IList<IFogObjectGroup> Groups
		{
			get { return m_objectGroups; }
		}

		public virtual IFogObject GetTopObject(IFogObject obj)
		{
			return obj;
		}

        public virtual void ShowObjectByExtent(IPolygon polygon)
        {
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

        /**********Selection Stuff***********/
        public int FirstSelectedManholeOID { get; set; }
        public int[] SelectedManholeOIDs { get; set; }
        public int[] SelectedPipeOIDs { get; set; }

        ///<summary>
        ///When object is selected, ObjectRenderer will perform graphics cloning.
        ///The ObjectRenderer here is a special one that renders objects obtained from 
        ///network factory. (Not features from the map directly.)
        ///The method is here for drainage area only and is a special one
        ///</summary>
        public void AddGraphicsToMap(IFogObject objectToRepresentWithGraphics)
        {
        }

        ///<summary>
        ///IObjectRenderer will call graphics.RemoveGraphics if object is included
        ///into store
        ///</summary>
        public void RemoveGraphicsFromMap(IFogObject objectHavingGraphicRepresentation)
        {
        }

        public void DisposeAllFogObjects()
        {
            foreach (IFogObjectGroup group in m_objectGroups)
                group.DisposeAllFogObjects();
        }

        public void OnCreatingFeature(IFeatureBuffer featureBuffer, IFeatureClass featureClass)
        {
            // These forwarders assume Init created DatasetRowsUpdater; before that, or if Init
            // failed, they throw.
            DatasetRowsUpdater.OnCreatingFeature(featureBuffer, featureClass);
        }

        public void OnChangingFeature(IFeature feature)
        {
            DatasetRowsUpdater.OnChangingFeature(feature);
        }

        public void OnDeletingFeature(IFeature feature)
        {
            DatasetRowsUpdater.OnDeletingFeature(feature);
        }

        public void OnCreatingRow(IRowBuffer rowBuffer, ITable table)
        {
            DatasetRowsUpdater.OnCreatingRow(rowBuffer, table);
        }

        public void OnChangingRow(IRow row)
        {
            DatasetRowsUpdater.OnChangingRow(row);
        }

        public void OnDeletingRow(IRow row)
        {
            DatasetRowsUpdater.OnDeletingRow(row);
        }

        private FOGObjectsChanged m_fogObjectsChanged;
        public event FOGObjectsChanged OnFOGObjectsChanged
        {
            add
            {
                // Lock-free subscribe: if another thread swaps the delegate between the read and
                // the CompareExchange, the loop retries with the newer value so no handler is
                // lost.
                FOGObjectsChanged current = this.m_fogObjectsChanged;
                FOGObjectsChanged careful;
                do
                {
                    careful = current;
                    FOGObjectsChanged newEventHandler = (FOGObjectsChanged)System.Delegate.Combine(careful, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.m_fogObjectsChanged, newEventHandler, careful);
                } while (current != careful);
            }
            remove
            {
                // Same retry pattern as add, so a concurrent subscribe and unsubscribe cannot
                // overwrite each other.
                FOGObjectsChanged current = this.m_fogObjectsChanged;
                FOGObjectsChanged careful;
                do
                {
                    careful = current;
                    FOGObjectsChanged newEventHandler = (FOGObjectsChanged)System.Delegate.Remove(careful, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.m_fogObjectsChanged, newEventHandler, careful);
                } while (current != careful);
            }
        }

        public void FireOnFOGObjectsChanged(List<IFogObject> fogObjects)
        {
            // Copied to a local so a handler removed on another thread after the null check cannot
            // leave a null delegate to invoke.
            FOGObjectsChanged handler = m_fogObjectsChanged;
            if (handler != null)
                handler(fogObjects);
        }
        //End of class
	}
}
