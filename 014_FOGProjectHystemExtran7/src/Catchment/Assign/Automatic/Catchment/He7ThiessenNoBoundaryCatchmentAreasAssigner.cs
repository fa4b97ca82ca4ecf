/*
 * Assigns storm catchments by Thiessen polygons over the united area of the catchment layer.
 * AssignCatchments first checks the connection points and builds an area index over valid
 * catchments, optionally limited to the selection. It then collects the ids of catchments whose
 * existing assignment must be kept. One shared He7ThiessenSingleUnitedAreaAssigner is run over
 * each single-part polygon of the united area, with one progress step per part. New catchments
 * from every part are appended to Results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class He7ThiessenNoBoundaryCatchmentAreasAssigner
    {
        public He7ThiessenNoBoundaryCatchmentAreasAssigner()
        {
            // Results exists before the first run; InitializeAssignmentParameters replaces it on
            // each run, so results never pile up across calls.
            Results = new HeRunoffSourceClassAssignerResults();
        }

        public IHe7AutomaticCatchmentAssigningOptions Options { get; set; }
        public IFogStructure Structure { get; set; }
        public IHe7CatchmentAssignmentDataset CatchmentDataset { get; set; }
        /// <summary>
        /// Reads through CatchmentDataset, so it fails until that property is set.
        /// </summary>
        protected IFogElement CatchmentElement
        {
            get
            {
                return CatchmentDataset.Element;
            }
        }
        public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
        public IHeRunoffSourceClassAssignerResults Results { get; private set; }
        public IFogProgressBar ProgressDialog { get; set; }
        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public void AssignCatchments()
        {
            InitializeAssignmentParameters();
            var catchmentFeatureLayer = CatchmentElement.ESRIFeatureLayer;

            // In selection mode without a feature layer there is no selection to read, so the run
            // ends with the freshly reset, empty Results.
            if (Options.SelectedCatchments && catchmentFeatureLayer == null)
            {
                return;
            }

            var catchmentIndex = CreateCatchmentIndex();
            // The progress maximum is the geometry count of the united area, or 0 when that area
            // is empty.
            var catchmentCount = catchmentIndex.UnitedArea.IsEmpty ? 0 : ((IGeometryCollection)catchmentIndex.UnitedArea).GeometryCount;
            ProgressDialog.Initialize(Resources.ASSIGNING, catchmentCount);
            ProgressDialog.Message = String.Format(Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE, CatchmentElement.LayerName);
            // Every part's assigner receives these ids; those catchments keep their existing
            // assignment.
            var unasignableCatchmentIds = CollectUnassignableCatchments();
            // A single dictionary is shared by all part runs, so whatever one part records under a
            // catchment id is seen by later parts.
            var maxChildIdUsedByCatchment = new Dictionary<string, int>(); 

            // One assigner instance is reused for all parts; only the per-part properties are set
            // inside the loop.
            var singleClassAssigner = new He7ThiessenSingleUnitedAreaAssigner
                {
                    Structure = Structure, 
                    CatchmentDescriptionFactory = new He7CatchmentDescriptionFactory(),  
                    
                    AuxiliaryProgressBar = AuxiliaryProgressBar,
                    ProgressDialog = ProgressDialog, 
                    CatchmentElement = CatchmentElement,
                    ConnectionPoints = ConnectionPoints, 
                    MaxChildIdUsedByCatchment = maxChildIdUsedByCatchment, 
                    UnasignableCatchmentIds = unasignableCatchmentIds
                };

            // Each single-part polygon is processed on its own; the cast to IPolygon4 requires the
            // united area to be a polygon.
            foreach (IPolygon unitedAreaPolygon in GeometryUtils.ExplodePolygonToSinglePartPolygons((IPolygon4)catchmentIndex.UnitedArea))
            {
                singleClassAssigner.UnitedPart = unitedAreaPolygon;
                singleClassAssigner.CatchmentIndex = catchmentIndex;
                // This assigner always works with the storm sewer type.
                singleClassAssigner.CatchmentType = HeSewerType.Storm;
                singleClassAssigner.Assign();

                // NewCatchments may be null or empty after a part; only non-empty lists are copied
                // into Results.
                if (singleClassAssigner.NewCatchments != null && singleClassAssigner.NewCatchments.Any())
                {
                    Results.NewlyCreatedSources.AddRange(singleClassAssigner.NewCatchments);
                }

                ProgressDialog.Step();
            }
        }

        private void InitializeAssignmentParameters()
        {
            // Only ConnectionPoints is checked here; the other properties are used without null
            // checks.
            if (ConnectionPoints == null)
            {
                throw new InvalidOperationException("Connection points are not specified");
            }

            Results = new HeRunoffSourceClassAssignerResults();
        }

        private HashSet<string> CollectUnassignableCatchments()
        {
            var catchmentSet = new HashSet<string>();
            var query = CatchmentDataset.CreateQueryForAll();

            // Selection mode reads only the layer's selected features; otherwise every feature in
            // the class that matches the dataset's query is read.
            using (var catchmentCursor = Options.SelectedCatchments
                ? FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureLayer, query, true, CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, query, true))
            {
                foreach (IFeature catchmentFeature in catchmentCursor.Features)
                {
                    var id = (string)GdbUtils.GetRowValue(catchmentFeature, CatchmentDataset.IdField.ESRIIndex);

                    // A feature with a null or empty id is skipped and flagged in Results rather
                    // than added to the set.
                    if (String.IsNullOrEmpty(id))
                    {
                        Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
                        continue;
                    }

                    if (!IsAssignmentPossible(catchmentFeature))
                    {
                        catchmentSet.Add(id);
                    }
                }
            }

            // The query is released only after the cursor built from it has been disposed.
            CommonUtils.ReleaseComObject(query);
            return catchmentSet;
        }

        private bool IsAssignmentPossible(IFeature catchmentFeature)
        {
            // With BreakEachRunoffSourceConnectionsOfScope on, every catchment counts as
            // assignable. Otherwise only a catchment with an empty stored assignment does, so a
            // catchment that already has a storm inlet lands in the unassignable set.
            return Options.BreakEachRunoffSourceConnectionsOfScope ||
                   ((IHe7AssignableDataset)CatchmentDataset).ReadAssignment((IFeatureBuffer)catchmentFeature).IsEmpty();
        }

        private HeRunoffAreaSubsetIndex CreateCatchmentIndex()
        {
            var selectedCatchment = CatchmentDataset.CreateAllValidQuery();
            var assigningOptions = new HeRunoffAreaSubsetIndex
            {
                AreaElement = CatchmentElement, 
                UseSelection = Options.SelectedCatchments
            };

            // AreaElement and UseSelection are set in the initializer, so they are in place before
            // Initialize runs with the valid-feature query.
            assigningOptions.Initialize(selectedCatchment);
            return assigningOptions;
        }
    }
}
