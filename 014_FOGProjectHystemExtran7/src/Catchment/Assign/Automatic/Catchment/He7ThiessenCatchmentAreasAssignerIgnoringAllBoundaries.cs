/*
 * Runs one Thiessen-based catchment assignment over a single rectangle that covers both the
 * indexed catchment area and the extent of sewer-type-compatible inlets, ignoring any inner
 * boundaries. Callers set Options, Structure, CatchmentDataset, ConnectionPoints and both progress
 * bars before calling AssignCatchments. It builds a spatial index of catchments and scans them for
 * ones that may not be reassigned. It then hands both to a He7ThiessenSingleUnitedAreaAssigner and
 * copies that assigner's new catchments into Results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class He7ThiessenCatchmentAreasAssignerIgnoringAllBoundaries
    {
        public He7ThiessenCatchmentAreasAssignerIgnoringAllBoundaries()
        {
            Results = new HeRunoffSourceClassAssignerResults();
        }

        public IHe7AutomaticAssigningOptions Options { get; set; }

        public IFogStructure Structure { get; set; }

        /// <summary>
        ///     The catchment dataset.
        /// </summary>
        public IHe7AssignableDataset CatchmentDataset { get; set; }

        /// <summary>
        ///     The catchment element.
        /// </summary>
        protected IFogElement CatchmentElement => CatchmentDataset.Element;

        /// <summary>
        ///     The dataset of manholes to process.
        /// </summary>
        public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }

        public IHeRunoffSourceClassAssignerResults Results { get; private set; }

        /// <summary>
        ///     The process dialog.
        /// </summary>
        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public void AssignCatchments()
        {
            InitializeAssignmentParameters();
            var resultLayer = CatchmentElement.ESRIFeatureLayer;
            // In selection-only mode there must be a feature layer to read the selection from;
            // without one nothing is assigned and Results stays empty.
            if (Options.SelectedData && resultLayer is null) return;

            var areasIndex = CreateCatchmentIndex();

            // One progress step when the index holds any catchment area, none when its united area
            // is empty.
            var achtungstep = areasIndex.UnitedArea.IsEmpty ? 0 : 1;
            ProgressDialog.Initialize(FOG.Common.Properties.Resources.ASSIGNING, achtungstep);
            ProgressDialog.Message = string.Format(FOG.Common.Properties.Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE, CatchmentElement.DisplayName);

            // Collected before assigning so the united assigner is told which catchments are
            // locked or already connected.
            var unassignableSourceIds = CollectUnassignableCatchments();
            
            var maxAvailableChildrenIdNumber = new Dictionary<string, int>();
            var unitedAssigner = new He7ThiessenSingleUnitedAreaAssigner
                                 {
                                     Structure = Structure,
                                     CatchmentDescriptionFactory = new He7CatchmentDescriptionFactory(),
                                     AuxiliaryProgressBar = AuxiliaryProgressBar,
                                     ProgressDialog = ProgressDialog,
                                     CatchmentElement = CatchmentElement,
                                     ConnectionPoints = ConnectionPoints,
                                     MaxChildIdUsedByCatchment = maxAvailableChildrenIdNumber,
                                     UnasignableCatchmentIds = unassignableSourceIds
            };
            // The border is the rectangle around the catchment envelope unioned with the inlet
            // extent, so inlets lying outside every catchment still fall inside the region.
            var sewerTypeSubsetBoundary = areasIndex.UnitedArea.Envelope;
            var connectionPointsBoundary = ConnectionPoints.GetExtentForInletsCompatibleWithSewerType();
            sewerTypeSubsetBoundary.Union(connectionPointsBoundary);
            var unitedPartDrawingBorder = GeometryUtils.CreateRectanglePolygon(sewerTypeSubsetBoundary);
            unitedAssigner.UnitedPart = unitedPartDrawingBorder;
            unitedAssigner.CatchmentIndex = areasIndex;

            unitedAssigner.Assign();
            if (unitedAssigner.NewCatchments != null && unitedAssigner.NewCatchments.Any())
                Results.NewlyCreatedSources.AddRange(unitedAssigner.NewCatchments);

            ProgressDialog.Step();
        }

        private void InitializeAssignmentParameters()
        {
            // Checked first because the index, the border and the assigner all read
            // ConnectionPoints.
            if (ConnectionPoints is null)
                throw new System.InvalidOperationException(@"Connection points are not specified");

            // Results is replaced on every call, so nothing from an earlier run is carried over.
            Results = new HeRunoffSourceClassAssignerResults();
        }

        private HashSet<string> CollectUnassignableCatchments()
        {
            var unassignableSourceIds = new HashSet<string>();
            var catchmentScanningFilter = CatchmentDataset.CreateQueryForAll();
            using (var sourceCursor = Options.SelectedData
                                          ? FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureLayer, catchmentScanningFilter, true, CursorOptions.Selected)
                                          : FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, catchmentScanningFilter, true))
                foreach (var sourceFeature in sourceCursor.Features)
                {
                    var sourceId = (string)GdbUtils.GetRowValue(sourceFeature, CatchmentDataset.IdField.ESRIIndex);
                    // Rows without an ID are skipped and only recorded as a flag in Results.
                    if (string.IsNullOrEmpty(sourceId))
                    {
                        Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
                        continue;
                    }
                    if (!IsAssignmentPossible(sourceFeature)) 
                        unassignableSourceIds.Add(sourceId);
                }
            // The query filter is a COM object and is released after the cursor's using block has
            // closed.
            CommonUtils.ReleaseComObject(catchmentScanningFilter);
            return unassignableSourceIds;
        }

        private bool IsAssignmentPossible(IFeature catchmentFeature)
        {
            //NB: locking: do not even attempt to reassign locked catchments or if connections are assigned as well
            IFogSingleConnectionRunoffAreaAssignment currentAssignment = CatchmentDataset.ReadAssignment((IFeatureBuffer)catchmentFeature);

            // Locked catchments block reassignment unless the options allow overriding locks.
            if (!Options.OverrideLockedConnections && currentAssignment.Locked)
                return false;
            // An unlocked catchment is assignable when the options break existing connections in
            // scope or it has no inlet yet; e.g. a catchment with an inlet set and that option off
            // is excluded.
            return Options.BreakEachRunoffSourceConnectionsOfScope || string.IsNullOrEmpty(currentAssignment.InletId);
        }

        private HeRunoffAreaSubsetIndex CreateCatchmentIndex()
        {
            // The index covers all valid catchments, or only selected ones in selection mode,
            // bounded by the same inlet extent used for the border.
            var catchmentWorkingFilter = CatchmentDataset.CreateAllValidQuery();
            var result = new HeRunoffAreaSubsetIndex
                         {
                             AreaElement = CatchmentElement,
                             UseSelection = Options.SelectedData
            };
            var connectionPointsBoundary = ConnectionPoints.GetExtentForInletsCompatibleWithSewerType();
            result.Initialize(catchmentWorkingFilter, connectionPointsBoundary);
            return result;
        }
    }
}
