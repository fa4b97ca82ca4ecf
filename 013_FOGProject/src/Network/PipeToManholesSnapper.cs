/*
 * Snaps the end points of pipe polylines onto manhole points and writes the matched manhole IDs
 * back into the pipe rows, all inside one workspace edit operation. Snap first checks that both
 * the Pipe and Manhole elements hold data. It then shows a dialog to choose between logical
 * matching (by the manhole IDs stored on each pipe) and spatial matching (the nearest manhole
 * within a distance), and builds the matching SnapperImplementation; SnapForTesting builds one
 * without the dialog. SnapWithSnapper runs Prepare and then Perform, and collects the snapper's
 * messages into Message. Perform walks the pipes through an update cursor, gets the end manholes
 * from the subclass's GetManholes, and lets one reused SinglePipeSnappingStrategy reorient the
 * pipe and move its ends. It then stores the geometry and the IDs and reports the moved pipes to
 * the network.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;

namespace FOG.Project.Network
{
    /// <summary>
    /// Provides snapping the pipes on the manholes. 
    /// </summary>
    public class PipeToManholesSnapper
    {
        
        /// <summary>
        /// Must be set before Snap or SnapForTesting; it is indexed by "Pipe" and "Manhole" and
        /// supplies the workspace, the calculation spatial reference and the network that is
        /// notified of moved pipes.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Owner window of the setup dialog; only the dialog path through Snap uses it.
        /// </summary>
        public IWin32Window ParentWindow { get; set; }
        
        /// <summary>
        /// Replaced by a DummyProgressBar during validation when null; the same instance is handed
        /// to the snapper, whose Dispose disposes it and clears its own reference to it.
        /// </summary>
        public IFogProgressBar Progressor { get; set; }

        /// <summary>
        /// Assigned only after a run completes without error, with one line per distinct snapper
        /// message; a cancelled dialog or a thrown exception leaves the previous value in place.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Show the configuration dialog window showing the options for snapping pipes to manholes.
        /// </summary>
        public void Snap()
        {
            // Validation comes before the dialog, so an empty pipe or manhole element throws
            // NotApplicableDataException before any form is shown.
            ValidateIfSnappingIsPossible();

            // ConfigureSnapper returns null on cancel; a using block on null skips Dispose, and
            // SnapWithSnapper returns at once on null.
            using (var snapper = ConfigureSnapper())
                SnapWithSnapper(snapper);
        }

        private void ValidateIfSnappingIsPossible()
        {
            // Defaulting the progressor here means both entry points have a non-null Progressor
            // before CreateNewSnapper copies it into the snapper.
            if (Progressor == null)
                Progressor = new DummyProgressBar();

            if (Structure["Pipe"].IsEmpty)
                throw new NotApplicableDataException(Resources.NO_PIPE_IN_NETWORK);

            if (Structure["Manhole"].IsEmpty)
                throw new NotApplicableDataException(Resources.NO_MANHOLE_IN_NETWORK);
        }

        private void SnapWithSnapper(SnapperImplementation snapperImpl)
        {
            // Null comes from a cancelled dialog or an unhandled snapping type; in that case no
            // edit is started and Message is not touched.
            if (snapperImpl == null)
                return;
            var stringBuilder = new StringBuilder();
            var operation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                // Prepare and Perform both run inside this one edit operation, so every pipe
                // update is committed together under one named operation.
                operation.StartEditing();

                // The maximum of 1 is provisional; each snapper's Prepare calls Initialize again
                // with its real counts.
                Progressor.Initialize(Resources.SNAPPING_PIPES_TO_MAHOLES, 1);
                snapperImpl.Prepare();
                snapperImpl.Perform();
                // Messages are read before StopEditing, but Message is assigned only after the try
                // block, so a failure while stopping still leaves Message unchanged.
                foreach (var message in snapperImpl.Messages)
                    stringBuilder.AppendLine(message);
                operation.StopEditing(Resources.SNAPPING_PIPES_TO_MAHOLES);
            }
            catch (Exception)
            {
                // Any exception, including one thrown by StopEditing itself, aborts the edit
                // operation, and the original exception is rethrown with its stack trace.
                operation.AbortEditing();
                throw;
            }
            Message = stringBuilder.ToString();
        }

        /// <summary>
        /// Use the snapping pipes to manholes without dialog for tests
        /// </summary>
        /// <param name="snappingStrategy"></param>
        /// <param name="snappingType"></param>
        /// <param name="distance"></param>
        public void SnapForTesting(
            PipeSnappingMode snappingStrategy, PipeSnappingType snappingType,
            double distance)
        {
            // The testing path always processes every pipe in the class, because it passes false
            // for the selection flag.
            ValidateIfSnappingIsPossible();

            using (var snapperImpl = CreateNewSnapper(snappingStrategy, snappingType, distance, false))
                SnapWithSnapper(snapperImpl);
        }

        private SnapperImplementation ConfigureSnapper()
        {
            PipeSnappingMode snappingStrategy;
            PipeSnappingType snappingType;
            double distance;
            // The form's selection option defaults to true only when the pipe layer has a
            // non-empty selection; the value is then replaced by whatever the user chose.
            bool processSelectedPipe = CartoUtils.HasNotEmptySelection(
                Structure["Pipe"].ESRIFeatureLayer);
            using (var setupForm = new SnappingPipeToManholeForm(processSelectedPipe))
            {
                // Any result other than OK returns null; the form is disposed by the using block
                // before the snapper is created from the copied values.
                if (setupForm.ShowDialog(ParentWindow) != DialogResult.OK)
                    return null;

                snappingStrategy = setupForm.SnappingMode;
                snappingType = setupForm.SnappingType;
                distance = setupForm.Distance;
                processSelectedPipe = setupForm.SelectedPipe;
            }
            return CreateNewSnapper(snappingStrategy, snappingType, distance, processSelectedPipe);
        }

        private SnapperImplementation CreateNewSnapper(PipeSnappingMode snappingStrategy,
            PipeSnappingType snappingType, double distance, bool processSelectedPipe)
        {
            // Only the spatial snapper receives Distance, so the logical mode ignores it; an enum
            // value outside the two cases yields null, which makes the caller do nothing.
            switch (snappingType)
            {
                case PipeSnappingType.Logical:
                    return new LogicalSnapperImplementation(Structure) {
                        SelectedPipe = processSelectedPipe,
                        SnappingStrategy = snappingStrategy,
                        Progressor = Progressor };
                case PipeSnappingType.Spatial:
                    return new SpatialSnapperImplementation(Structure) {
                        Distance = distance,
                        SelectedPipe = processSelectedPipe,
                        SnappingStrategy = snappingStrategy,
                        Progressor = Progressor };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Holds the main info about manhole. This info contains enough fields that describes the 
        /// unqiue manhole in network
        /// </summary>
        private class ManholeInfo : NetworkManhole
        {
            /// <summary>
            /// A copy of the manhole shape, kept in the manhole layer's spatial reference; Snap
            /// projects it before assigning it to the pipe.
            /// </summary>
            public IPoint Point { get; set; }

            /// <summary>
            /// Initializes the manhole info from manhole element and the concrete feature.
            /// </summary>
            /// <param name="manholeElement"></param>
            /// <param name="feature"></param>
            public void FromFeature(IFogElement manholeElement, IFeature feature)
            {
                // The ID is read through the element's designated ID field; the "as string" cast
                // yields null for any non-string value such as DBNull.
                var idFieldIndex = manholeElement.Fields.IDField.ESRIIndex;

                OID = feature.OID;
                // Null when the feature's shape is not a point.
                Point = feature.ShapeCopy as IPoint;
                ID = feature.GetRowValue(idFieldIndex) as string;
            }
        }

        /// <summary>
        /// Provides updating the pipe polyline and getting the information about FromManhole and ToManhole references.
        /// </summary>
        private class SinglePipeSnappingStrategy
        {
            /// <summary>
            /// Set by Snap; after any reversal it is forced to true, so the helpers below act on
            /// the located flags alone.
            /// </summary>
            private bool m_pipeOrientationsCorrespond;
            private bool m_isFromPointLocated = false;
            private bool m_isToPointLocated = false;

            /// <summary>
            /// The start potentional manhole.
            /// </summary>
            public ManholeInfo FromManhole { get; set; }
            /// <summary>
            /// The end potential manhole.
            /// </summary>
            public ManholeInfo ToManhole { get; set; }
            /// <summary>
            /// The pipe polyline to snap.
            /// </summary>
            public IPolyline PipePolyline { get; set; }
            /// <summary>
            /// The tolerance in meters.
            /// </summary>
            public double Tolerance { get; set; }
            /// <summary>
            /// The pipe spatial reference.
            /// </summary>
            public ISpatialReference PipeSpatialReference { get; set; }
            /// <summary>
            /// The spatial reference to calculate.
            /// </summary>
            public ISpatialReference CalculatingSpatialReference { get; set; }

            /// <summary>
            /// Snaps the pipe by the current settings.
            /// </summary>
            public void Snap()
            {
                // The strategy is reused for every pipe in Perform, so both IDs are cleared first;
                // each stays null when its end has no located manhole.
                FromManholeIdForPipe = null;
                ToManholeIdForPipe = null;
                // An end counts as located only when its manhole exists and has a non-empty point.
                m_isFromPointLocated = FromManhole != null && !FromManhole.Point.IsNullOrEmpty();
                m_isToPointLocated = ToManhole != null && !ToManhole.Point.IsNullOrEmpty();
                // The manhole points are projected into the pipe's spatial reference because they
                // may be written directly into the polyline as new end points.
                var fromPoint = m_isFromPointLocated ? FromManhole.Point.CopyAndProject<IPoint>(PipeSpatialReference) : null;
                var toPoint = m_isToPointLocated ? ToManhole.Point.CopyAndProject<IPoint>(PipeSpatialReference) : null;
                // With no located manhole the current direction is kept; otherwise
                // IsPolylineDirectionFromTo decides, and a false result reverses the polyline so
                // that its FromPoint faces FromManhole.
                m_pipeOrientationsCorrespond = (!m_isFromPointLocated && !m_isToPointLocated) || (PipePolyline.IsPolylineDirectionFromTo(fromPoint, toPoint));
                if (!m_pipeOrientationsCorrespond)
                    PipePolyline.ReverseOrientation();

                // After a possible reversal the pipe always runs from FromManhole to ToManhole, so
                // the ternaries below always pick FromManhole for the start and ToManhole for the
                // end.
                m_pipeOrientationsCorrespond = true;

                if (CanUpdateGeometryFromPoint())
                {
                    var manholeInfo = m_pipeOrientationsCorrespond ? FromManhole : ToManhole;
                    var point = m_pipeOrientationsCorrespond ? fromPoint : toPoint;
                    // The end point moves only when it is farther than Tolerance from the manhole,
                    // but the manhole ID is recorded either way; for example, an end 0.003 away
                    // with Tolerance 0.005 stays put and still receives the ID.
                    if (IsPointUpdateRequired(PipePolyline.FromPoint, manholeInfo.Point))
                        PipePolyline.FromPoint = point;
                    FromManholeIdForPipe = manholeInfo.ID;
                }
                if (CanUpdateGeometryToPoint())
                {
                    var manholeInfo = m_pipeOrientationsCorrespond ? ToManhole : FromManhole;
                    var point = m_pipeOrientationsCorrespond ? toPoint : fromPoint;
                    if (IsPointUpdateRequired(PipePolyline.ToPoint, manholeInfo.Point))
                        PipePolyline.ToPoint = point;
                    ToManholeIdForPipe = manholeInfo.ID;
                }
            }

            /// <summary>
            /// Since m_pipeOrientationsCorrespond is true when this is called, the result equals
            /// m_isFromPointLocated, and the matching helper below equals m_isToPointLocated.
            /// </summary>
            private bool CanUpdateGeometryFromPoint()
            {
                return (m_pipeOrientationsCorrespond && m_isFromPointLocated) ||
                    (!m_pipeOrientationsCorrespond && m_isToPointLocated);
            }

            private bool CanUpdateGeometryToPoint()
            {
                return (m_pipeOrientationsCorrespond && m_isToPointLocated) ||
                    (!m_pipeOrientationsCorrespond && m_isFromPointLocated);
            }

            /// <summary>
            /// Returns true if it is needed to move point to manhole. 
            /// </summary>
            /// <param name="pipePoint"></param>
            /// <param name="manholePoint"></param>
            /// <returns></returns>
            private bool IsPointUpdateRequired(IPoint pipePoint, IPoint manholePoint)
            {
                // Both points are copied before projecting, so the polyline's vertex and the
                // ManholeInfo point keep their own spatial references; the distance is measured in
                // CalculatingSpatialReference units.
                var pipePointCopy = pipePoint.CreateCopy<IPoint>().Project<IPoint>(CalculatingSpatialReference);
                var distance = manholePoint.CreateCopy<IPoint>().Project<IPoint>(
                    CalculatingSpatialReference).GetDistanceBetweenTwoPoints(pipePointCopy);
                // The comparison is strict, so an end exactly Tolerance away counts as already
                // snapped.
                return distance > Tolerance;
            }

            /// <summary>
            /// Get from manhole id. Will be set after Snap() uses
            /// </summary>
            public string FromManholeIdForPipe { get; private set; }

            /// <summary>
            /// Get to manhole id. Will be set uder Snap() uses
            /// </summary>
            public string ToManholeIdForPipe { get; private set; }
        }

        private abstract class SnapperImplementation: IDisposable
        {
            /// <summary>
            /// Passed to SinglePipeSnappingStrategy as Tolerance; pipe ends closer than this to
            /// their manhole are left where they are.
            /// </summary>
            public const double TOLERANCE = 0.005; //meters
            /// <summary>
            /// Keyed by message code, so each kind of message is stored once no matter how many
            /// pipes trigger it; Messages exposes only the texts.
            /// </summary>
            protected readonly Dictionary<int, string> m_messages = new Dictionary<int, string>();

            protected SnapperImplementation(IFogStructure structure)
            {
                if (structure == null)
                    throw new ArgumentNullException("structure");
                
                Structure = structure;
                PipeElement = Structure["Pipe"];
            }

            protected IFogStructure Structure { get; private set; }

            protected IFogElement PipeElement { get; private set; }

            public bool SelectedPipe { get; set; }

            public PipeSnappingMode SnappingStrategy { get; set; }

            public IFogProgressBar Progressor { get; set; }

            public IEnumerable<string> Messages
            {
                get { return m_messages.Values; }
            }

            /// <summary>
            /// Perform the snapper
            /// </summary>
            public void Perform()
            {
                // A null filter makes the cursor cover either every selected feature of the layer
                // or every feature of the class.
                IQueryFilter emptyFilter = null;
                using (var pipeCursor = SelectedPipe ?
                    FOGCursor.MakeUpdateCursor(PipeElement.ESRIFeatureLayer, emptyFilter, CursorOptions.Selected) :
                    FOGCursor.MakeUpdateCursor(PipeElement.ESRIFeatureClass, emptyFilter))
                {
                    Progressor.Message = Resources.MESSAGE_PIPE_PROCESSING;
                    // One strategy instance serves all pipes; only the polyline and the two
                    // manholes are reassigned for each pipe.
                    var snapper = new SinglePipeSnappingStrategy
                    {
                        CalculatingSpatialReference = Structure.CalculationSpatialReference,
                        PipeSpatialReference = PipeElement.ESRISpatialReference,
                        Tolerance = TOLERANCE
                    };

                    // Collects the PipeID of each updated pipe; pipes that share a PipeID value
                    // collapse into a single entry.
                    var pipesToRefresh = new HashSet<string>();
                    foreach (var pipe in pipeCursor.Features)
                    {
                        Progressor.Step();
                        // Pipes with a null or empty shape are skipped without touching their IDs,
                        // and they are not reported as moved.
                        if (pipe.Shape.IsNullOrEmpty())
                            continue;

                        // The strategy works on ShapeCopy, so the feature's stored shape changes
                        // only when Shape is assigned below.
                        var pipePolyline = pipe.ShapeCopy as IPolyline;
                        var pipeId = PipeElement.GetRowValue<string>(pipe, "PipeID");
                        var fromManholeId = PipeElement.GetRowValue<string>(pipe, "FromManholeID");
                        var toManholeId = PipeElement.GetRowValue<string>(pipe, "ToManholeID");

                        ManholeInfo fromManhole, toManhole;
                        // A false result leaves the pipe row entirely unchanged.
                        if (!GetManholes(pipePolyline, fromManholeId, toManholeId, out fromManhole, out toManhole))
                            continue;
                        
                        snapper.PipePolyline = pipePolyline;
                        snapper.FromManhole = fromManhole;
                        snapper.ToManhole = toManhole;
                        snapper.Snap();

                        // Both IDs are written even when no geometry changes; an end without a
                        // located manhole gets null, so a logical pipe that references a manhole
                        // ID Prepare did not load has that ID overwritten with null.
                        PipeElement.SetRowValue(pipe, "FromManholeID", snapper.FromManholeIdForPipe);
                        PipeElement.SetRowValue(pipe, "ToManholeID", snapper.ToManholeIdForPipe);

                        // An empty polyline skips the shape assignment, UpdateCurrent and the
                        // refresh list.
                        if (pipePolyline.IsNullOrEmpty())
                            continue;

                        // LastSegmentsEnds keeps every vertex with the moved ends, StraightLine
                        // replaces the pipe with a two-point line between its new ends, and any
                        // other mode keeps the shape but still updates the row.
                        if (SnappingStrategy == PipeSnappingMode.LastSegmentsEnds)
                            pipe.Shape = pipePolyline;
                        else if (SnappingStrategy == PipeSnappingMode.StraightLine)
                            pipe.Shape = GeometryUtils.CreatePolyline(new []
                            {
                                pipePolyline.FromPoint, 
                                pipePolyline.ToPoint
                            });

                        // The rows updater is notified before UpdateCurrent writes the row through
                        // the cursor.
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature(pipe);
                        pipeCursor.UpdateCurrent();
                        pipesToRefresh.Add(pipeId);
                    }
                    // A single notification carries all refreshed pipe IDs under the "Pipe" key,
                    // and it is sent even when no pipe was updated.
                    var changingObjectsIds = new Dictionary<string, IEnumerable<string>>();
                    changingObjectsIds["Pipe"] = pipesToRefresh;
                    Structure.Network.OnNetworkObjectsMoved(changingObjectsIds);
                }
            }

            /// <summary>
            /// Disposes the progressor this snapper was given, which is the same object that the
            /// outer class holds in its Progressor property.
            /// </summary>
            public virtual void Dispose()
            {
                if (Progressor != null) {
                    Progressor.Dispose();
                    Progressor = null;
                }
                PipeElement = null;
                Structure = null;
            }

            /// <summary>
            /// Gets the features count with specified query filter.
            /// </summary>
            /// <param name="featureLayer"></param>
            /// <param name="queryFilter"></param>
            /// <param name="justSelected"></param>
            /// <returns></returns>
            protected int GetFeatureCount(IFeatureLayer featureLayer, IQueryFilter queryFilter, bool justSelected)
            {
                // A null or invalid layer counts as 0, and a selection-only count on a
                // non-selectable layer is also 0.
                if (featureLayer == null || !featureLayer.Valid)
                    return 0;
                if (justSelected)
                {
                    if (!featureLayer.Selectable)
                        return 0;
                    // Without a where clause the selection count is read directly; with one, the
                    // selected rows that match are counted one by one through a search cursor.
                    if (queryFilter == null || string.IsNullOrEmpty(queryFilter.WhereClause))
                        return CartoUtils.GetSelectedFeatureCount(featureLayer);
                    int count = 0;
                    using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, CursorOptions.Selected))
                    {
                        while(cursor.GetNext())
                            count++;
                    }
                    return count;
                }
                // Without the selection flag the count comes from the layer's feature class.
                return GetFeatureCount(featureLayer.FeatureClass, queryFilter);
            }

            /// <summary>
            /// Gets the features count in specified feature class and query filter.
            /// </summary>
            /// <param name="featureClass"></param>
            /// <param name="queryFilter"></param>
            /// <returns></returns>
            protected int GetFeatureCount(IFeatureClass featureClass, IQueryFilter queryFilter)
            {
                return featureClass.GetFeatureCount(queryFilter);
            }

            /// <summary>
            /// Prepares the data needed by the snapper.
            /// </summary>
            public abstract void Prepare();

            /// <summary>
            /// Gets the manhole's infos to fromManholeId and toManholeId parameters for current pipe polyline. 
            /// Returns false if manholes was not returned.
            /// </summary>
            /// <param name="pipePolyline">Current pipe polyline.</param>
            /// <param name="fromManholeId">Manhole id for start point of polyline</param>
            /// <param name="toManholeId">Manholde id for the end point of polyline.</param>
            /// <param name="fromManhole">Out param. Will be filled if method returns true.</param>
            /// <param name="toManhole">Out param. Will be filled if method returns true.</param>
            /// <returns>Returns true if manholes was received and correct.</returns>
            protected abstract bool GetManholes(IPolyline pipePolyline, string fromManholeId, string toManholeId,
                out ManholeInfo fromManhole, out ManholeInfo toManhole);
        }

        /// <summary>
        /// Snap logically with FromManholeId nad ToManholeID fields in pipe
        /// </summary>
        private class LogicalSnapperImplementation : SnapperImplementation
        {
            /// <summary>
            /// Key in m_messages for the warning about pipes that lack a manhole reference.
            /// </summary>
            const int PIPE_WITHOUT_MANHOLE_ID_MESSAGE_CODE = 1;

            public LogicalSnapperImplementation(IFogStructure structure) :
                base(structure) { 
            }

            /// <summary>
            /// Filled by Prepare with the referenced manholes keyed by ID; Prepare must run before
            /// Perform, because GetManholeInfo reads this dictionary.
            /// </summary>
            Dictionary<string, ManholeInfo> m_manholeInfosById;

            public override void Prepare()
            {
                m_manholeInfosById = new Dictionary<string, ManholeInfo>();

                Progressor.Message = Resources.MESSAGE_PREPARING;
                // The progress maximum adds up the pipes with any ID, the manholes with an ID and
                // all pipes; the last term covers the steps in Perform, so 80 referencing pipes,
                // 50 manholes and 100 pipes give 230.
                var totalProgressorMax = 0;
                var pipeLayer = PipeElement.ESRIFeatureLayer;
                var manholeIds = new HashSet<string>();
                var fromManholeIdField = PipeElement.Fields["FromManholeID"];
                var toManholeIdField = PipeElement.Fields["ToManholeID"];
                // Restricts the pipe query to the two ID fields and to rows where at least one of
                // them is set.
                var queryFilter = FOGCursor.MakeFieldsList(PipeElement, true, false,
                        fromManholeIdField.InternalName, toManholeIdField.InternalName).
                        CreateQueryFilter(string.Format("{0} IS NOT NULL OR {1} IS NOT NULL",
                        fromManholeIdField.ESRIName, toManholeIdField.ESRIName));
                totalProgressorMax += GetFeatureCount(pipeLayer, queryFilter, SelectedPipe);

                var manholeElement = Structure["Manhole"];
                var manholeIdField = manholeElement.Fields.IDField;
                // Despite its name this is a plain query filter that keeps only the manholes whose
                // ID field is not null.
                var spatialFilter = FOGCursor.MakeFieldsList(manholeElement, true, true, manholeIdField.InternalName).
                    CreateQueryFilter(string.Format("{0} IS NOT NULL", manholeIdField.ESRIName));
                totalProgressorMax += GetFeatureCount(manholeElement.ESRIFeatureClass, spatialFilter);
                totalProgressorMax += GetFeatureCount(pipeLayer, null, SelectedPipe);
                Progressor.Initialize(Resources.MESSAGE_PREPARING, totalProgressorMax);
                using (var pipeCursor = SelectedPipe ?
                    FOGCursor.MakeSearchCursor(pipeLayer, queryFilter, true, CursorOptions.Selected) :
                    FOGCursor.MakeSearchCursor(PipeElement.ESRIFeatureClass, queryFilter, true))
                {
                    // The first pass collects the distinct manhole IDs referenced at either end of
                    // a pipe.
                    foreach (var pipe in pipeCursor.Rows)
                    {
                        var fromManholeId = PipeElement.GetRowValue<string>(pipe, "FromManholeID");
                        if (fromManholeId != null)
                            manholeIds.Add(fromManholeId);
                        var toManholeId = PipeElement.GetRowValue<string>(pipe, "ToManholeID");
                        if (toManholeId != null)
                            manholeIds.Add(toManholeId);

                        Progressor.Step();
                    }
                }
                CommonUtils.ReleaseComObject(queryFilter);
                using (var manholeCursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, spatialFilter, true))
                {
                    foreach (var manhole in manholeCursor.Features)
                    {
                        var manholeId = (string)manhole.GetRowValue(manholeIdField.ESRIIndex);
                        // Only manholes that are referenced and have geometry are stored; when two
                        // manholes share an ID, the one read last wins.
                        if (!manhole.Shape.IsNullOrEmpty() && manholeIds.Contains(manholeId))
                            m_manholeInfosById[manholeId] = new ManholeInfo
                            {
                                OID = manhole.OID,
                                ID = manholeId,
                                Point = (IPoint)manhole.ShapeCopy
                            };
                        Progressor.Step();
                    }
                }
                CommonUtils.ReleaseComObject(spatialFilter);
            }

            protected override bool GetManholes(IPolyline pipePolyline, string fromManholeId, string toManholeId,
                out ManholeInfo fromManhole, out ManholeInfo toManhole)
            {
                fromManhole = toManhole = null;
                // A pipe missing either ID is skipped, and the warning is added only once per run.
                if (string.IsNullOrEmpty(fromManholeId) || string.IsNullOrEmpty(toManholeId))
                {
                    if(!m_messages.ContainsKey(PIPE_WITHOUT_MANHOLE_ID_MESSAGE_CODE))
                        m_messages.Add(PIPE_WITHOUT_MANHOLE_ID_MESSAGE_CODE, 
                            Resources.PIPES_WITH_NO_MANHOLE_REFERENCES);
                    return false;
                }
                // A pipe whose two IDs are equal under an ordinal, case-sensitive comparison is
                // skipped without a message.
                if (string.Equals(fromManholeId, toManholeId))
                    return false;

                // Either lookup may return null when Prepare did not load that ID; the method
                // still returns true, so Snap clears the corresponding ID on the pipe.
                fromManhole = GetManholeInfo(fromManholeId);
                toManhole = GetManholeInfo(toManholeId);
                return true;
            }

            public override void Dispose()
            {
                if (m_manholeInfosById != null)
                {
                    m_manholeInfosById.Clear();
                    m_manholeInfosById = null;
                }
                base.Dispose();
            }

            private ManholeInfo GetManholeInfo(string manholeId)
            {
                ManholeInfo retVal = null;
                // The null check protects TryGetValue, which throws on a null key.
                if (manholeId != null)
                    m_manholeInfosById.TryGetValue(manholeId, out retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Snap phisically to the nearest manholes within the distance
        /// </summary>
        private class SpatialSnapperImplementation : SnapperImplementation
        {
            /// <summary>
            /// Cached in the constructor because every nearest-manhole search needs its spatial
            /// reference, fields and feature class.
            /// </summary>
            private IFogElement m_manholeElement;

            public SpatialSnapperImplementation(IFogStructure structure) :
                base(structure)
            {
                m_manholeElement = Structure["Manhole"];
            }

            /// <summary>
            /// Snap tolerance distance in meters. Will lead to meters in manholes spatial reference units
            /// </summary>
            public double Distance { get; set; }

            /// <summary>
            /// The progress maximum is the pipe count, matching the one step per pipe taken in
            /// Perform.
            /// </summary>
            public override void Prepare()
            {
                Progressor.Initialize(Resources.MESSAGE_PREPARING,
                    GetFeatureCount(PipeElement.ESRIFeatureLayer, null, SelectedPipe));
                // Distance is converted in place, so it holds meters only until Prepare runs, and
                // calling Prepare twice on one instance would convert an already converted value.
                Distance = Distance.ConvertMetersToSpatialReferenceUnits(
                    m_manholeElement.ESRISpatialReference);
            }

            protected override bool GetManholes(IPolyline pipePolyline, string fromManholeId, string toManholeId,
                out ManholeInfo fromManhole, out ManholeInfo toManhole)
            {
                // The start end is searched with OID -1 excluded; the end search then excludes the
                // manhole chosen for the start, so both ends cannot take the same feature.
                fromManhole = GetNearestManhole(pipePolyline.FromPoint, -1);
                toManhole = GetNearestManhole(pipePolyline.ToPoint,
                    fromManhole != null ? fromManhole.OID : -1);
                // Two different manholes at an identical point leave the pipe unresolved at both
                // ends.
                if (fromManhole != null && toManhole != null &&
                    GeometryUtils.Equals(fromManhole.Point, toManhole.Point))
                    fromManhole = toManhole = null;
                // A match at only one end is still accepted, so only that end is snapped and the
                // other end's ID is set to null.
                if (fromManhole == null && toManhole == null)
                    return false;
                return true;
            }

            public override void Dispose()
            {
                m_manholeElement = null;
                base.Dispose();
            }

            private ManholeInfo GetNearestManhole(IPoint pipePoint, int excludingOid)
            {
                ManholeInfo searchedManhole = null;
                if (pipePoint.IsNullOrEmpty())
                    return null;
                // A copy is used so that the pipe's own end point stays in its spatial reference.
                pipePoint = pipePoint.CreateCopy<IPoint>();
                pipePoint.Project<IPoint>(m_manholeElement.ESRISpatialReference);

                // Candidates are manholes that intersect a circle of radius Distance, given in
                // manhole units, around the end point, with the excluded OID filtered out by the
                // where clause.
                var polygon = GeometryUtils.CreateCirclePolygon(pipePoint, Distance);
                var idField = m_manholeElement.Fields.IDField;
                var spatialFilter = FOGCursor.MakeFieldsList(m_manholeElement, true, true, idField.InternalName).
                    CreateSpatialFilter(string.Format("{0}<>{1}", m_manholeElement.Fields.OIDFieldName, excludingOid),
                        polygon, m_manholeElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
                using (var cursor = FOGCursor.MakeSearchCursor(m_manholeElement.ESRIFeatureClass, spatialFilter, true))
                {
                    var minimalDistance = double.MaxValue;
                    foreach (var manhole in cursor.Features)
                    {
                        if (manhole.Shape.IsNullOrEmpty())
                            continue;
                        var manholePoint = manhole.Shape as IPoint;
                        if (manholePoint == null)
                            continue;
                        var distance = pipePoint.GetDistanceBetweenTwoPoints(manholePoint);
                        // Ties keep the manhole found first; the single ManholeInfo is refilled
                        // each time a closer manhole turns up.
                        if (minimalDistance <= distance)
                            continue;
                        minimalDistance = distance;
                        if (searchedManhole == null)
                            searchedManhole = new ManholeInfo();
                        searchedManhole.FromFeature(m_manholeElement, manhole);
                    }
                }
                // The filter is released only after the cursor's using block has disposed the
                // cursor.
                CommonUtils.ReleaseComObject(spatialFilter);
                return searchedManhole;
            }
        }
    }
}
