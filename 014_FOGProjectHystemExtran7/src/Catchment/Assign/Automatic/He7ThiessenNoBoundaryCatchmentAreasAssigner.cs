/*
 * Splits catchments into Thiessen polygons without boundaries, one part of their united area at a
 * time. AssignCatchments resets its connection points and Results. It builds an index whose
 * UnitedArea merges all valid catchments, prepares the connection points and sizes the progress
 * bar. It then collects the names of catchments that must not be reassigned, optionally breaking
 * their connections first. A single He7ThiessenSingleUnitedAreaAssigner then runs on each
 * single-part polygon exploded from the united area, and any new catchments it reports are added
 * to Results. Options, CatchmentDataset, ConnectionPointElement and ProgressDialog must be set
 * before the call.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    /// <summary>
    /// Делит объекты (площадные водоприемники, водосбор, или объекты с неположительной приоритетностью) внутри 
    /// объекта, делимого полигонами тиссена, на тиссеновские полигоны без границ.
    /// </summary>
    internal class He7ThiessenNoBoundaryCatchmentAreasAssigner
    {
        /// <summary>
        /// Results exists before any call, so it can be read safely; AssignCatchments replaces it
        /// with a fresh object on each run.
        /// </summary>
        public He7ThiessenNoBoundaryCatchmentAreasAssigner()
        {
            Results = new HeRunoffSourceClassAssignerResults();
        }

        public IHe7AutomaticCatchmentAssigningOptions Options { get; set; }

        public IFogStructure Structure { get; set; }

        public IHeCatchmentAssignmentDataset CatchmentDataset { get; set; }

        protected IFogElement CatchmentElement
        {
            get
            {
                return CatchmentDataset.Element;
            }
        }

        public IFogElement ConnectionPointElement { get; set; }

        /// <summary>
        /// Private and rebuilt in InitializeAssignmentParameters, so any previous connection-point
        /// state is dropped at the start of every run.
        /// </summary>
        private IHeCoreAssignableConnectionPoints ConnectionPoints { get; set; }

        public IHeRunoffSourceClassAssignerResults Results { get; private set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public void AssignCatchments(IFogConnectionTableRowCollection connectionTableRowCollection)
        {
            InitializeAssignmentParameters();
            IFeatureLayer sourceLayer = CatchmentElement.ESRIFeatureLayer;
            // In selection mode without a feature layer, nothing is done; Results has already been
            // reset at this point.
            if (Options.SelectedCatchments
                && sourceLayer == null)
            {
                return;
            }

            HeRunoffAreaSubsetIndex unitedAreaIndex = CreateCatchmentIndex();
            // UseSelectedConnectionPointsOnly is set right after Initialize and before any part is
            // assigned.
            ConnectionPoints.Initialize(ConnectionPointElement);
            ConnectionPoints.UseSelectedConnectionPointsOnly = Options.SelectedConnectionPoints;

            // One step per geometry in the united area, or zero when it is empty; the loop calls
            // Step once per exploded part.
            int expectedSteps = unitedAreaIndex.UnitedArea.IsEmpty ? 0 : ((IGeometryCollection)unitedAreaIndex.UnitedArea).GeometryCount;
            ProgressDialog.Initialize(Resources.ASSIGNING, expectedSteps);
            ProgressDialog.Message = string.Format(Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE, CatchmentElement.LayerName);
            // Collection runs before any part is assigned, and it may break connections in the
            // table that the part assigner later reads.
            var unassignableCatchmentNames = CollectUnassignableCatchments(connectionTableRowCollection);

            // One dictionary, created once here and handed to the assigner, so its entries carry
            // across all parts of the loop.
            var maxChildIdUsedByCatchment = new Dictionary<string, int>();
            // The same assigner is reused for every part; UnitedPart, CatchmentIndex and
            // CatchmentType are reset before each Assign, and CatchmentType is always Combined.
            var singleAreaAssigner = new He7ThiessenSingleUnitedAreaAssigner()
            {
                Structure = this.Structure,
                CatchmentDescriptionFactory = new He7CatchmentDescriptionFactory(),
                AuxiliaryProgressBar = AuxiliaryProgressBar, 
                ProgressDialog = ProgressDialog, 
                CatchmentElement = CatchmentElement, 
                ConnectionPoints = ConnectionPoints, 
                ConnectionTableRowCollection = connectionTableRowCollection, 
                MaxChildIdUsedByCatchment = maxChildIdUsedByCatchment, 
                UnasignableCatchmentIds = unassignableCatchmentNames,
            };
            //---
            // Now work on extracting connections and assigning them
            // to the whole area, and area parts
            //----
            foreach (IPolygon part in GeometryUtils.ExplodePolygonToSinglePartPolygons((IPolygon4)unitedAreaIndex.UnitedArea))
            {
                singleAreaAssigner.UnitedPart = part;
                singleAreaAssigner.CatchmentIndex = unitedAreaIndex;
                singleAreaAssigner.CatchmentType = HeSewerType.Combined;
                singleAreaAssigner.Assign();
                //---
				// If there is any changes to data we should store new HE_Subcatchments
				// or HE_SiteAreas
				//---
				if (singleAreaAssigner.NewCatchments != null 
                    && singleAreaAssigner.NewCatchments.Any())
				{
					// The Cast throws if any new catchment does not implement
					// IRunoffAreaDescription.
					Results.NewlyCreatedSources.AddRange(singleAreaAssigner.NewCatchments.Cast<IRunoffAreaDescription>());
				}

                ProgressDialog.Step();
            }
        }

        private void InitializeAssignmentParameters()
        {
            ConnectionPoints = new He7AssignableConnectionPoints();
            Results = new HeRunoffSourceClassAssignerResults();
        }

        private HashSet<string> CollectUnassignableCatchments(IFogConnectionTableRowCollection connectionTableRowCollection)
        {
            var unassignableCatchmentNames = new HashSet<string>();
            // This scan uses the query for all catchments, while CreateCatchmentIndex uses the
            // all-valid query, so catchments outside the index can still be listed as
            // unassignable.
            IQueryFilter queryFilter = CatchmentDataset.CreateQueryForAll();
            using (FOGCursor searchCursor = Options.SelectedCatchments
                                    ? FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected)
                                    : FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, queryFilter, true))
            {
                // The cast requires the caller's collection to be a
                // HeConnectionTableRowCollection.
                var connectionTable = ((HeConnectionTableRowCollection)connectionTableRowCollection).FindItemsByDatasetName(CatchmentElement.DBName);
                foreach (var feature in searchCursor.Features)
                {
                    var currentName = (string)GdbUtils.GetRowValue(feature, CatchmentDataset.IdField.ESRIIndex);
                    if (string.IsNullOrEmpty(currentName))
                    {
                        // A catchment without an ID is skipped and only flagged; it never enters
                        // the unassignable set.
                        Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
                        continue;
                    }
                    var existingConTableRow = connectionTable.FindItemsByRunoffAreaID(currentName);
                    if (Options.BreakEachRunoffSourceConnectionsOfScope)
                    {
                        BreakConnections(existingConTableRow);
                    }
                    // It's enough to know if at least one catchment is not assignable.
                    // The assignability of one catchment depends on its connections:
                    // if at least one of it's connectios is locked, it can't be assigned.
                    bool isAssignmentPossible = IsAssignmentPossible(existingConTableRow);
                    if (!isAssignmentPossible)
                    {
                        unassignableCatchmentNames.Add(currentName);
                    }
                }
            }
            // The filter is released after the cursor has been disposed by the using block.
            queryFilter.ReleaseComObject();
            return unassignableCatchmentNames;
        }

        /// <summary>
        /// Any row marked Assigned blocks the catchment; an area with no rows counts as assignable.
        /// Example: rows with Assigned false and true give false.
        /// </summary>
        private bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea)
        {
            return !existingConnectionsForArea.Any(conTableRow => conTableRow.Assigned);
        }

        private HeRunoffAreaSubsetIndex CreateCatchmentIndex()
        {
            // The index honours the catchment selection option, matching the cursor choice in
            // CollectUnassignableCatchments.
            IQueryFilter queryFilter = CatchmentDataset.CreateAllValidQuery();
            var catchmentIndex = new HeRunoffAreaSubsetIndex()
            {
                AreaElement = CatchmentElement,
                UseSelection = Options.SelectedCatchments,
            };
            catchmentIndex.Initialize(queryFilter);
            return catchmentIndex;
        }

        private void BreakConnections(IFogConnectionTableRowCollection rows)
        {
            // With OverrideLockedConnections every connection is broken; otherwise only unlocked
            // connections are broken.
            if (Options.OverrideLockedConnections)
            {
                rows.BreakAllConnections();
            }
            else
            {
                rows.BreakUnlockedConnections();
            }
        }
    }
}
