/*
 * Assigns catchments area by area, using a Thiessen approach. It builds an index over all valid
 * catchments and first collects the IDs of catchments that must not be reassigned. It then buffers
 * the index's united area by the tolerance, explodes it into single-part polygons and runs one
 * He7ThiessenSingleUnitedAreaAssigner on each part in turn. The same assigner, index, unassignable
 * set and child ID dictionary are reused for every part. New catchments from each part are added
 * to Results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Assignment.Automatic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class He7ThiessenCatchmentAreasAssignerIgnoringAdjacent
    {
        public He7ThiessenCatchmentAreasAssignerIgnoringAdjacent()
        {
            // Results is replaced again in InitializeAssignmentParameters, so each
            // AssignCatchments call starts with empty results.
            Results = new HeRunoffSourceClassAssignerResults();
        }

        public IHe7AutomaticAssigningOptions Options {get; set;}
        public IFogStructure Structure { get; set; }
        public IHe7AssignableDataset CatchmentDataset { get; set; }
        protected IFogElement CatchmentElement
        {
            get { return CatchmentDataset.Element; } 
        }
        public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
        public IHeRunoffSourceClassAssignerResults Results { get; private set; }
        public IFogProgressBar ProgressDialog { get; set; }
        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public void AssignCatchments()
        {
            InitializeAssignmentParameters();
            IFeatureLayer catchmentLayer = CatchmentElement.ESRIFeatureLayer;
            // When working on a selection, a missing layer means nothing can be selected, so the
            // call returns with the fresh, empty Results.
            if (Options.SelectedData && catchmentLayer == null)
            {
                return;
            }

            HeRunoffAreaSubsetIndex catchmentIndex = CreateCatchmentIndex();
            // An empty united area gives a progress total of 0; otherwise the total is the united
            // area's part count before buffering.
            int catchmentCount = catchmentIndex.UnitedArea.IsEmpty ? 0 : ((IGeometryCollection)catchmentIndex.UnitedArea).GeometryCount;
            ProgressDialog.Initialize(Common.Properties.Resources.ASSIGNING, catchmentCount);
            ProgressDialog.Message = string.Format(
                Common.Properties.Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE,
                CatchmentElement.DisplayName);
            var unassignable = CollectUnassignableCatchments();
            // This dictionary is shared across all parts, so child IDs used while processing one
            // part are visible when later parts are processed.
            var maxIdChildByCatchment = new Dictionary<string, int>();
            var catchmentSubareaAssigner =
                new He7ThiessenSingleUnitedAreaAssigner
                    {
                        Structure = Structure,
                        CatchmentDescriptionFactory = new He7CatchmentDescriptionFactory(),
                        AuxiliaryProgressBar = AuxiliaryProgressBar, 
                        ProgressDialog = ProgressDialog, 
                        CatchmentElement = CatchmentElement, 
                        ConnectionPoints = ConnectionPoints,
                        MaxChildIdUsedByCatchment = maxIdChildByCatchment,
                        UnasignableCatchmentIds = unassignable
                    };
            // The tolerance buffer is applied to the whole united area before it is split, and
            // each resulting single part is processed on its own against the full index.
            foreach (IPolygon unitedPart in GeometryUtils.ExplodePolygonToSinglePartPolygons(
                (IPolygon4)GeometryUtils.MakeFogToleranceBuffer(catchmentIndex.UnitedArea)))
            {
                catchmentSubareaAssigner.UnitedPart = unitedPart;
                catchmentSubareaAssigner.CatchmentIndex = catchmentIndex;

                catchmentSubareaAssigner.Assign();
                // NewCatchments may be null or empty for a part; only non-empty lists are added.
                if (
                    catchmentSubareaAssigner.NewCatchments != null
                    && catchmentSubareaAssigner.NewCatchments.Any())
                {
                    Results.NewlyCreatedSources.AddRange(catchmentSubareaAssigner.NewCatchments);
                }

                ProgressDialog.Step();
            }
        }

        private void InitializeAssignmentParameters()
        {
            if (ConnectionPoints == null)
            {
                throw new InvalidOperationException("Connection points are not specified");
            }
            Results = new HeRunoffSourceClassAssignerResults();
        }

        /// <summary>
        /// Reads either the layer's selection or the whole feature class. A catchment with an empty
        /// ID sets the empty-names flag and is left out. Only catchments that fail
        /// IsAssignmentPossible are collected.
        /// </summary>
        private HashSet<string> CollectUnassignableCatchments()
        {
            var catchmentIds = new HashSet<string>();

            IQueryFilter allFilter = CatchmentDataset.CreateQueryForAll();

            using (var cursor = 
                Options.SelectedData
                    ? FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureLayer, allFilter, true, CursorOptions.Selected)
                    : FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, allFilter, true))
            { 
                foreach (var iFeature in cursor.Features)
                {
                    string catchmentId =
                        (string) GdbUtils.GetRowValue(iFeature, CatchmentDataset.IdField.ESRIIndex);
                    if (string.IsNullOrEmpty(catchmentId))
                    {
                        Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
                        continue;
                    }
                    if (IsAssignmentPossible(iFeature))
                    {
                        continue;
                    }

                    catchmentIds.Add(catchmentId);
                }
            }
            // The filter is released only after the cursor has been disposed.
            CommonUtils.ReleaseComObject(allFilter);
            return catchmentIds;
        }

        /// <summary>
        /// A lock blocks assignment unless overriding is enabled. Beyond that, an existing inlet ID
        /// blocks it only when connections are not being broken for the whole scope; for example,
        /// unlocked with inlet "A" is possible only if that option is set.
        /// </summary>
        private bool IsAssignmentPossible(IFeature catchmentFeature)
        {
            var assignment = CatchmentDataset.ReadAssignment((IFeatureBuffer)catchmentFeature);
            if (!Options.OverrideLockedConnections && assignment.Locked)
            {
                return false;
            }
            return Options.BreakEachRunoffSourceConnectionsOfScope || string.IsNullOrEmpty(assignment.InletId);
        }

        /// <summary>
        /// The index covers all valid catchments and is limited to the layer's selection when
        /// SelectedData is set.
        /// </summary>
        private HeRunoffAreaSubsetIndex CreateCatchmentIndex()
        {
            var qf = CatchmentDataset.CreateAllValidQuery();
            var catchmentIndex = new HeRunoffAreaSubsetIndex()
                                 {
                                     AreaElement = CatchmentElement,
                                     UseSelection = Options.SelectedData
                                 } ;
            catchmentIndex.Initialize(qf, null);
            return catchmentIndex;
        }
    }
}
