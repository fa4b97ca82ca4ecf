/*
 * Holds the shared engine behind the runoff source or consumer area tools: it creates, deletes,
 * splits and merges area features, creates and deletes connection points, and shows or hides area
 * layers. Subclasses supply the split itself, the connection point constructor, cleanup of
 * connection point links and the calculations. The catchment and connection point feature classes
 * and layers are cached in protected fields, and InitDatabaseMembers fills them. Delete and
 * calculate methods call it themselves before they use those fields. CatchmentEditor,
 * CatchmentModel and the other settable properties are assigned by subclasses. Merging, disjoint
 * creation and CatchmentCreator read CatchmentEditor directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.Catchment.Construction;
using FOG.Common.Controls;
using ApplicationContext = FOG.Common.ApplicationContext;


namespace FOG.Project.Catchment
{
	public abstract class FogSourceOrConsumerAreasEngine : IFogSourceOrConsumerAreasEngine
	{
		#region Constructors
		/// <summary>
		/// The project must not be null, because its ConfigurationManager is read right away to get
		/// the extension and application.
		/// </summary>
		protected FogSourceOrConsumerAreasEngine(IFogProject project, string[] catchmentElementNames)
		{
			m_extension = project.ConfigurationManager.Extension;
			m_appContext = new ApplicationContext(m_extension.Application);
			FOGCatchmentElementNames = catchmentElementNames;
			CurrentProject = project;
            // CurrentProject has to be assigned before this line, because Structure reads it; the
            // workflow gets the project's structure as it is at construction time.
            this.ConstructionFromUiWorkflow = new FogAreaConstructionFromUiWorkflow( this.Structure ) {  Extension = m_extension  };
        }
		#endregion

		#region Abstract methods
        /// <summary>
        /// Runs inside an open workspace edit operation started by the public SplitCatchments; the
        /// returned map is handed unchanged to OnSplitCatchmentsSucceeded.
        /// </summary>
        protected abstract Dictionary<string, string[]> SplitCatchments(IFogRunoffSourceAreaType areaType, IPolycurve splittingGeometry);
        protected abstract FogConnectionPointsConstructor CreateConnectionPointsConstructor();
        /// <summary>
        /// Called by DeleteConnectionPoints after the matching connection point features have been
        /// removed, even when the names list is empty.
        /// </summary>
        protected abstract void DeleteConnectionPointConnectionsIfAny(IFogGroupObjectNamesList names);

        /// <summary>
        /// String overload used by DeleteConnectionPoints(string[]), with the connection point IDs
        /// rather than object names.
        /// </summary>
        protected abstract void DeleteConnectionPointConnectionsIfAny(string[] names);
        public abstract void Calculate();
        public abstract void Calculate(ISimpleParametersDictionary parameters);
        public abstract void AutomaticAssign();
        #endregion

		#region Constants
		public const string GRAPHICS_ELEMENT_TYPE = "FOG.Catchment.AreaCalculation";

		public const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";
		public const string SHOW_DIALOG_PARAMETER_NAME = "ShowDialog";

		public const string CONNECTION_TABLE_PARAMETER_KEY = "ConnectionTableParameterKey";
        public const string PARENT_AREA_DESCRIPTION = "ParentAreaDescription";
		#endregion

		#region Protected members
		protected ApplicationContext m_appContext;
		protected IBelnoTra m_extension;
		/// <summary>
		/// Backing value for ShowCatchmentOfSelectedTypeOnly; while false,
		/// UpdateCatchmentLayerVisibility leaves layer visibility unchanged.
		/// </summary>
		protected bool m_showCurrentTypeOnly;

		#region Database members
		protected IFogElement m_catchmentElement;
		protected IFogElement m_connectionPointElement;

		protected IFeatureClass m_catchmentFeatureClass;
		protected IFeatureClass m_connectionPointFeatureClass;

		protected IFeatureLayer m_catchmentFeatureLayer;
		protected IFeatureLayer m_connectionPointFeatureLayer;
		#endregion
		#endregion

		#region Public properties
		protected IFogProject CurrentProject { get; }

		/// <summary>
		/// Null only when there is no project; every member that indexes Structure assumes it is
		/// present.
		/// </summary>
		protected IFogStructure Structure   {  get  {  return CurrentProject?.Structure;  }  }
		protected IWin32Window OwnerHWnd   {  get  {  return CurrentProject?.OwnerHWnd;  }  }

		protected IFogCatchmentCreator CatchmentCreator {  get  {  return CatchmentEditor.Creator;  }  }
        public IFogCatchmentModel CatchmentModel { get; protected set; }
		public IFogCatchmentEditor CatchmentEditor { get; protected set; }
        protected IFogAreaConstructionFromUiWorkflow ConstructionFromUiWorkflow { get; set; }
        public string[] FOGCatchmentElementNames { get; }
		public string ConnectionPointParent { get; protected set; }
		public FogCatchmentRelationshipType CatchmentRelationshipType { get; protected set; }
		public IConnectionPointAssignedItemDetector ConnectionPointAssignedItemDetector { get; protected set; }
        public IFogManualAssignmentGui CustomManualAssignment
        {
            get; 
            protected set;
        }
		#endregion

		#region Protected methods
		/// <summary>
		/// Looks up the elements named "Catchment" and "ConnectionPoint". If one is absent, its
		/// feature class and layer fields keep whatever they held before, which is null until a
		/// first successful lookup.
		/// </summary>
		protected virtual void InitDatabaseMembers()
		{
			m_catchmentElement = Structure["Catchment"];
			if(m_catchmentElement != null)
			{
				m_catchmentFeatureClass = m_catchmentElement.ESRIFeatureClass;
				m_catchmentFeatureLayer = m_catchmentElement.ESRIFeatureLayer;
			}
			m_connectionPointElement = Structure["ConnectionPoint"];
			if(m_connectionPointElement != null)
			{
				m_connectionPointFeatureClass = m_connectionPointElement.ESRIFeatureClass;
				m_connectionPointFeatureLayer = m_connectionPointElement.ESRIFeatureLayer;
			}
		}
		#endregion

		#region Public methods
		public bool ShowCatchmentOfSelectedTypeOnly
		{
			get { return m_showCurrentTypeOnly; }
			// Setting the flag reapplies layer visibility at once, so switching it off refreshes
			// the layers but does not unhide any that are hidden.
			set
			{
				m_showCurrentTypeOnly = value;
				UpdateCatchmentLayerVisibility();
			}
		}

		public bool CanCreateArea => ConstructionFromUiWorkflow.CanCreateArea;

        public void CreateNewAreaFromUi(IGeometry geometry)
        {
            ConstructionFromUiWorkflow.CreateNewAreaFromUi( geometry );            
        }
        
        /// <summary>
        /// Only acts when the parameters hold an IRunoffAreaDescription under
        /// PARENT_AREA_DESCRIPTION; a missing key or a value of another type leaves the buffer
        /// untouched. The parent's Row supplies the copied values.
        /// </summary>
        protected void CopyNonStandardFieldValuesToCatchmentIfParentAreaExists(
            IFeatureBuffer featureBuffer, ISimpleParametersDictionary parameters)
        {
            if (parameters.ContainsKey(FogSourceOrConsumerAreasEngine.PARENT_AREA_DESCRIPTION))
            {
                IRunoffAreaDescription runoffAreaDescription
                    = parameters[FogSourceOrConsumerAreasEngine.PARENT_AREA_DESCRIPTION] as IRunoffAreaDescription;
                if (runoffAreaDescription != null)
                {
                    var fieldsCopier = new NotStandardFieldCopier();
                    fieldsCopier.CopyNonStandardFieldValues(runoffAreaDescription.Row, featureBuffer);
                }
            }

        }

        /// <summary>
        /// Returns without touching the database for a null or empty list. Names are completed
        /// first, so ListGroup identifies the element to delete from. Features are then removed by
        /// OID, the subclass clears its own structures by ID, and finally the after-delete hook
        /// runs. Any failure, early or late, is rethrown as FogCatchmentException with the original
        /// as inner exception.
        /// </summary>
        public virtual void DeleteCatchments(IFogGroupObjectNamesList names)
		{
			try
			{
				if((names == null) || (names.Count == 0))
					return;

				InitDatabaseMembers();

				if(!names.IsWellDescribed)
					names.CompleteNames(true, true);

				var catchmentsElement = Structure[names.ListGroup.GroupName];

				// create filter
				string oidsList = FogQueryConstructor.OidInList(catchmentsElement, names.Select(objName => objName.OID));
				var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, oidsList);

				// clear connections
				GdbUtils.ClearFeatureClass(catchmentsElement.ESRIFeatureClass, queryFilter);
				// The query filter is a COM object and is released explicitly once the features
				// are deleted.
				queryFilter.ReleaseComObject();

				// clear catchments in non-database structure
				DeleteCatchments(catchmentsElement, names.Select(name => name.ID).ToArray());

				OnAfterCatchmentsDeleted(names);
			}
			catch(Exception exc)
			{
				throw new FogCatchmentException(FOG.Common.Properties.Resources.CANT_DELETE_CATCHMENT, exc);
			}
		}

		public virtual void OnAfterCatchmentsDeleted(IFogGroupObjectNamesList deletedNames)
		{
		}

		protected virtual void DeleteCatchments(IFogElement areaElement, params string[] catchmentIds)
		{
		}
     
		[XmlIgnore]
		public IFogCatchmentErrorChecker ErrorChecking { get; protected set; }

		public bool CanMergeSelectedFeatures => CatchmentEditor.Merger.CanMergeSelectedFeatures;

        public void MergeSelectedCatchments()
		{
			CatchmentEditor.Merger.MergeSelectedAreas();
		}

		/// <summary>
		/// True only when the selected group has an area type whose element is a feature class that
		/// also has a loaded layer.
		/// </summary>
		public virtual bool CanSplitFeatures
		{
			get
			{
				var selectedAreaType = Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;

				if (selectedAreaType == null) 
					return false;

				var selectedElement = selectedAreaType.Element;

				return (selectedElement?.IsFeatureClass == true) && (selectedElement.ESRIFeatureLayer != null);
			}
		}

        /// <summary>
        /// The geometry is simplified and checked before any edit operation starts, so an invalid
        /// line throws without leaving editing open. Any exception during the split aborts the edit
        /// operation and is rethrown, so partial split edits are discarded.
        /// </summary>
        public void SplitCatchments(IPolycurve splittingGeometry)
		{
            splittingGeometry.Simplify(true);
            ValidateSplittingPolycurve(splittingGeometry);

			var workspaceEditOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
			try
			{
				workspaceEditOperation.StartEditing();
				var areaType = Structure.RunoffAreaTypes.FirstItemInSelectedGroup;
                Dictionary<string, string[]> catchmentIDByElementName = SplitCatchments(areaType, splittingGeometry);
				workspaceEditOperation.StopEditing(FOG.Common.Properties.Resources.SPLIT_AREA);

                OnSplitCatchmentsSucceeded(areaType, catchmentIDByElementName);
            }
			catch(Exception)
			{
				workspaceEditOperation.AbortEditing();
				throw;
			}
		}

        /// <summary>
        /// Only polylines are checked; other polycurves, such as polygons, pass through
        /// unvalidated.
        /// </summary>
        private void ValidateSplittingPolycurve(IPolycurve splittingGeometry)
        {
            IPolyline splittingPolyline = splittingGeometry as IPolyline;
            if (splittingPolyline != null)
            {
                ValidateSplittingPolyline(splittingPolyline);
            }
        }

        /// <summary>
        /// Rejects a line that visits the same vertex twice, comparing exact X and Y values. For
        /// example, vertices (0,0), (5,5), (0,0) fail on the third, because the set already holds
        /// (0,0).
        /// </summary>
        private void ValidateSplittingPolyline(IPolyline polyline)
        {
            IPointCollection pointCollection = (IPointCollection)polyline;

            HashSet<KeyValuePair<double, double>> points = new HashSet<KeyValuePair<double, double>>();
            for (int i = 0; i < pointCollection.PointCount; i++)
            {
                IPoint point = pointCollection.Point[i];
                KeyValuePair<double, double> newPoint = new KeyValuePair<double, double>(point.X, point.Y);
                if (!points.Add(newPoint))
                {
                    throw new FogValidationException(FOG.Common.Properties.Resources.SPLITTING_LINE_CONTAINS_SELF_INTERSECTIONS);
                }
            }
        }

        protected virtual void OnSplitCatchmentsSucceeded(IFogRunoffSourceAreaType areaType, Dictionary<string,string[]> catchmentElementWithIDs)
        {
        }
  
        /// <summary>
        /// Gathers the distinct non-null values of the element's ID field. The cursor is disposed
        /// by the using block and the COM filter is released afterwards.
        /// </summary>
        protected static HashSet<string> CollectExistingCatchmentNames( IFogElement catchmentElement )
		{
			HashSet<string> result = new HashSet<string>();

			IFogField catchModelIdField = catchmentElement.Fields.IDField;
			IQueryFilter filter = GdbUtils.CreateQueryFilter(
				FOGCursor.MakeFieldsList(catchmentElement, true, false, catchModelIdField.InternalName),
				string.Empty);
			filter.WhereClause = FogQueryConstructor.FieldIsNotNull(catchModelIdField.ESRIName);

			using(FOGCursor cursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, filter, true))
			{
				foreach(IRow row in cursor.Rows)
				{
					string rowData = (string)GdbUtils.GetRowValue(row, catchModelIdField.ESRIIndex);
					if(!result.Contains(rowData))
						result.Add(rowData);
				}
			}
			filter.ReleaseComObject();
			return result;
		}

		public virtual IFogAreaConstructionParameters GetCatchmentParameters(IFeature catchmentFeature)
		{
			return new FogAreaConstructionParameters();
		}

		/// <summary>
		/// Reads CatchmentID through m_catchmentElement, so InitDatabaseMembers must already have
		/// set it.
		/// </summary>
		protected virtual ISimpleParametersDictionary GetCatchmentParameters(IFeatureBuffer catchment)
		{
            var parameters = new SimpleParametersDictionary();
        
            // CatchmentID
            parameters["CatchmentID"] 
                = m_catchmentElement.GetRowValue(catchment, "CatchmentID");

            return parameters;
        }

		/// <summary>
		/// Does nothing when there are no area types or no selected group, or when there is one
		/// type with one item in its group. Each connectable element name is handled once. With the
		/// flag on and area type A selected, A's layer is shown and every other connectable layer
		/// is hidden. An element name not found in the structure throws.
		/// </summary>
		public virtual void UpdateCatchmentLayerVisibility()
		{
			var runoffAreaTypes = Structure.RunoffAreaTypes;
			
			// return in case of unexisting types
			if (runoffAreaTypes.Count == 0 || runoffAreaTypes.SelectedGroup == null) 
				return;

			// return in case of one type
			if((runoffAreaTypes.Count == 1) && (runoffAreaTypes.SelectedGroupContent.Count() == 1))
				return;
            
			IFogElement selectedElement = null;

            IFogRunoffSourceAreaType selectedRunoffAreaType 
                = runoffAreaTypes.SelectedItem ?? runoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
			if(ShowCatchmentOfSelectedTypeOnly && (selectedRunoffAreaType != null))
				selectedElement = selectedRunoffAreaType.Element;

			HashSet<string> totalList = new HashSet<string>();

			foreach(string currentElementName in runoffAreaTypes.ConnectableAreaElementNames)
			{
				if(!totalList.Contains(currentElementName))
				{
					totalList.Add(currentElementName);

					// find element by name
					IFogElement catchmentElement = Structure[currentElementName];
					if(catchmentElement == null)
						throw new Exception("No element corresponds to name " + currentElementName);

					// the layer is visible if no element is selected or the element relates to current area type
					bool bShouldBeVisible = selectedElement == null  ||  (catchmentElement.InternalName == selectedElement.InternalName);

					IFeatureLayer catchmentFeatureLayer = catchmentElement.ESRIFeatureLayer;
					if((catchmentFeatureLayer != null) && ShowCatchmentOfSelectedTypeOnly)
						catchmentFeatureLayer.Visible = bShouldBeVisible;

					// Layers are refreshed whether or not the flag is set.
					m_appContext.DefaultMapContext.Refresh(catchmentFeatureLayer, true);
					m_appContext.DefaultMapContext.RefreshTocSelectionView(catchmentFeatureLayer);
				}
			}
		}

		public virtual void ShowCatchment(string elementName, int oid, bool modal)
		{
		}
		
		/// <summary>
		/// The disjoint creator receives the project's auto-assign settings before each creation,
		/// so changes in the options apply to the next call.
		/// </summary>
		public void CreatDisjointCatchment(IGeometry geometry)
		{
			CatchmentEditor.DisjointCreator.AutoAssignCatchmentsAfterCreating = m_extension.Options.ProjectSettings.AutoAssignCatchmentsAfterCreating;
			CatchmentEditor.DisjointCreator.AutoAssignmentDistance = m_extension.Options.ProjectSettings.AutoAssignDistance;
			CatchmentEditor.DisjointCreator.CreateDisjointCatchment(geometry);

			m_appContext.DefaultMapContext.Refresh();
		}

        public virtual void RequestsCreateConnectionEnabled(bool enable)
        { 
            
        }

		public virtual void CreateConnectionPointsBySelection()
		{
            CreateConnectionPointsBySelection(parameters: null);
        }

        /// <summary>
        /// A new constructor comes from the subclass on every call; null parameters are replaced by
        /// that constructor's defaults.
        /// </summary>
        public void CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters)
        {
			var connectionPointsConstructor = CreateConnectionPointsConstructor();
			connectionPointsConstructor.CreateConnectionPointsBySelection(parameters ?? connectionPointsConstructor.CreateDefaultParameters());
        }

        public void CreateConnectionPoint(IGeometry geometry, string connectionPointID)
        {
            CreateConnectionPoint(geometry, connectionPointID, parameters: null);
        }

        public void CreateConnectionPoint(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters)
        {
			var connectionPointsConstructor = CreateConnectionPointsConstructor();

            if (parameters == null)
                parameters = connectionPointsConstructor.CreateDefaultParameters();

            connectionPointsConstructor.CreateConnectionPoint(geometry, connectionPointID, parameters);
        }

        /// <summary>
        /// Names are completed before the query so their OIDs refer to the connection point
        /// element. An empty list skips the feature delete but still reaches
        /// DeleteConnectionPointConnectionsIfAny.
        /// </summary>
        public void DeleteConnectionPoints(IFogGroupObjectNamesList names)
		{
			if (names == null)
				return;

			// clear list if it has not name of element 
			if(!names.IsWellDescribed)
				names.CompleteNames(true, true);

			InitDatabaseMembers();
			
			if (names.Count > 0)
			{
				string oidsList = FogQueryConstructor.OidInList((ITable)m_connectionPointFeatureClass, names.Select(n => n.OID));
				var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, oidsList);

				// clear connections
				GdbUtils.ClearFeatureClass(m_connectionPointFeatureClass, queryFilter);
				queryFilter.ReleaseComObject();
			}

			// delete connections if any
			DeleteConnectionPointConnectionsIfAny(names);
		}

		/// <summary>
		/// Unlike the names overload, an empty array returns early and no connection cleanup runs.
		/// Features are matched on the ConnectionPointID field rather than OID.
		/// </summary>
		public void DeleteConnectionPoints(string[] connectionPointNames)
		{
			if (connectionPointNames == null)
				return;

			var namesArray = connectionPointNames.ToArray();
			if (!namesArray.Any())
				return;

			// initialize variables
			InitDatabaseMembers();

			string fieldValuesList = FogQueryConstructor.IdFieldInList(m_connectionPointElement, "ConnectionPointID", namesArray);
			var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, fieldValuesList);

			// clear connections
			GdbUtils.ClearFeatureClass(m_connectionPointFeatureClass, queryFilter);
			queryFilter.ReleaseComObject();
			
			// delete connections if any
			DeleteConnectionPointConnectionsIfAny(namesArray);
		}

		public virtual void OnAfterConnectionPointsDeleted(IFogGroupObjectNamesList deletedNames)
		{
		}

		public bool IsAllowCalculate => true;

		/// <summary>
		/// The base version only refreshes the cached database members.
		/// </summary>
		public virtual void Calculate(IRowBuffer catchmentRowBuffer, IFogElement catchmentElement)
		{
			InitDatabaseMembers();
		}

		protected virtual DialogResult ShowDialogForCalculate(ISimpleParametersDictionary parameters)
		{
			return DialogResult.Cancel;
		}

		protected virtual object GetCalculatedStormValue(IFogSiteLayer siteLayer, IFeature siteFeature, IGeometry intersectedGeometry)
		{
			return null;
		}

		protected virtual object GetCalculatedSeparateValue(IFogSiteLayer siteLayer, IFeature siteFeature)
		{
			return null;
		}
		#endregion

        public virtual void BuildConnectionGeometries(string caption)
        {
            
        }

		#region Service classes and structures
		/// <summary>
		/// Mutable holder for the catchment being processed, the connection table rows and the full
		/// catchment list used during an assignment pass.
		/// </summary>
		protected class ThiessenPolygonsAssignContext 
		{
			#region Constructors
			public ThiessenPolygonsAssignContext()
			{
			}
			#endregion

			public FogCatchmentDescription CurrentCatchment { get; set; }
			public IFogConnectionTableRowCollection ConnectionTableRowCollection {  get; set;  }
			public IList<FogCatchmentDescription> CatchmentsCollection {  get; set;  }	
		}
		#endregion
	}
}
