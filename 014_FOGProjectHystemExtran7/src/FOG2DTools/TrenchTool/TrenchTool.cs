/*
 * Turns each line of a chosen polyline layer into a chain of polygon measures along a trench and
 * writes them to the project's "Measures" feature class. CreateTreches reads the column choices
 * from a dialog and checks that the coordinate systems match. DoCreateTrenches reads every feature
 * and stops the whole run if any line fails validation or the layer self-intersects. Otherwise
 * each line is buffered to half the trench width and cut by normals at evenly spaced positions,
 * and each slice gets an interpolated elevation. The slices collect in m_measureArguments and are
 * inserted by CreateMeasures inside one workspace edit operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using FOG.Project.Structure;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.TrenchTool
{
    public class TrenchTool
    {
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Taken from the Measures element; the input layer must share its factory code, and the
        /// points of the cut lines are created in it.
        /// </summary>
        private readonly ISpatialReference m_spatialReference;

        /// <summary>
        /// One progress bar serves all phases. It is re-initialized for collection, for each trench
        /// and for insertion, and disposed either on the validation-error path or at the end of
        /// CreateMeasures.
        /// </summary>
        public IFogProgressBar TrenchToolprogressBar;
        /// <summary>
        /// Filled by CreateTrench and read only by CreateMeasures; DoCreateTrenches recreates it on
        /// each run.
        /// </summary>
        private List<MeasureArguments> m_measureArguments;
        private readonly ApplicationContext m_appContext;
        /// <summary>
        /// These fields hold column names picked in the dialog, not values; they are resolved per
        /// feature with FindField.
        /// </summary>
        private string m_elevationStart;
        private string m_elevationEnd;
        private string m_trenchWidth;
        private string m_discretizationLength;
        /// <summary>
        /// May be null; then no name is read and each measure gets a generated unique ID instead of
        /// "name number".
        /// </summary>
        private string m_trenchName;
        private IFeatureLayer m_polylineLayer;

        public TrenchTool(IFogStructure structure)
        {
            m_structure = structure;
            m_spatialReference = m_structure["Measures"].ESRISpatialReference;
            m_appContext = new ApplicationContext(m_structure.Application);
            TrenchToolprogressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd);
        }

        public void CreateTreches()
        {
            using (var dialog = new TrenchToolForm())
            {
                // Cancelling the dialog leaves every field untouched and does nothing else.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                m_polylineLayer = dialog.PolylineLayer;
                m_elevationStart = dialog.ElevationStartColumn;
                m_elevationEnd = dialog.ElevationEndColumn;
                m_trenchWidth = dialog.TenchWidthColumn;
                m_discretizationLength = dialog.LengthSingleMeasureColumn;
                m_trenchName = dialog.TenchName;
            }
            // Only the factory codes are compared; on a mismatch an error message is shown and
            // nothing is created.
            if (((IGeoDataset)m_polylineLayer.FeatureClass).SpatialReference.FactoryCode != m_spatialReference.FactoryCode)
            {
                m_appContext.ShowErrorMessage("Koordinatensystem des gewählten Layers stimmt nicht mit dem Koordinatensystem des Projekts überein");
                return;
            }
            DoCreateTrenches();
        }

        private void DoCreateTrenches()
        {
            // Collection is shown as a single-step phase; the per-trench phase later reinitializes
            // the bar with the line length as its range.
            TrenchToolprogressBar.Initialize(Resources.COLLECT_INFORMATION, 1);
            var trencheCreationArguments = new List<TrenchCreationArguments>();
            using (var cursor = FOGCursor.MakeSearchCursor(m_polylineLayer.FeatureClass, null))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Features with a null or empty shape are skipped here, so they are neither
                    // validated nor cut.
                    if (feature.Shape.IsNullOrEmpty()) continue;
                    var line = feature.ShapeCopy as IPolyline;
                    var oid = feature.OID;
                    // The TrenchName cell is read only when a name column was chosen; the numeric
                    // cells are cast to nullable doubles so that empty cells reach validation as
                    // missing values.
                    var arugments = new TrenchCreationArguments
                    {
                        Oid = oid,
                        TrenchName = (m_trenchName != null) ? (string)feature.GetRowValue(m_polylineLayer.FeatureClass.FindField(m_trenchName)) : null,
                        ElevationStart = (double?)feature.GetRowValue(m_polylineLayer.FeatureClass.FindField(m_elevationStart)),
                        ElevationEnd = (double?)feature.GetRowValue(m_polylineLayer.FeatureClass.FindField(m_elevationEnd)),
                        TrenchWidth = (double?)feature.GetRowValue(m_polylineLayer.FeatureClass.FindField(m_trenchWidth)),
                        DiscretizationLength = (double?)feature.GetRowValue(m_polylineLayer.FeatureClass.FindField(m_discretizationLength)),
                        Polyline = line
                    };
                    trencheCreationArguments.Add(arugments);
                }
            }

            var errors = new List<string>();
            var snapTool = new SnapTool(m_structure);
            // The whole layer is checked, and any self-intersection adds a single error for the
            // layer rather than one per line.
            var intersectionPoints = snapTool.GetSelfIntersectionPoints(m_polylineLayer.FeatureClass, true, new DummyProgressBar());
            if (intersectionPoints.Any())
                errors.Add(string.Format(Resources.SELECTED_LAYER_CONTAINS_SELF_INTERSECTIONS, m_polylineLayer.Name));

            // Errors from every line are gathered first, so the user sees all problems in one
            // dialog.
            foreach(var trenchCreationArgument in trencheCreationArguments)
            {
                var argumentErrors = ValidateTrenchCreationArguments(trenchCreationArgument);
                errors.AddRange(argumentErrors);
            }

            // Any error ends the run before anything is edited. The progress bar is disposed here
            // because CreateMeasures, which normally disposes it, will not run.
            if (errors.Count > 0)
            {
                using (var warningForm = new DetailedWarningForm
                {
                    Buttons = MessageBoxButtons.OK,
                    Errors = errors,
                    Text = Resources.ERROR
                })
                {
                    warningForm.ShowDialog(m_structure.Project.OwnerHWnd);
                }
                TrenchToolprogressBar.Dispose();
                return;
            }
            m_measureArguments = new List<MeasureArguments>();
            // All cutting happens before the edit operation starts, so a geometry failure here
            // throws before anything is written to the Measures class.
            foreach (var trenchCreationArguments in trencheCreationArguments)
            {
                CreateTrench(trenchCreationArguments);
            }
            var editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            try
            {
                // Inserts run inside one workspace edit operation. On any exception the operation
                // is aborted and the exception rethrown, so the caller sees the failure.
                editingOperation.StartEditing();
                CreateMeasures();
                editingOperation.StopEditing(Resources.TRENCH_TOOL_COMMAND);
            }
            catch (Exception)
            {
                editingOperation.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// Returns one message per failed rule, or an empty list. A width or discretization length
        /// is rejected when it is missing or not greater than zero; NaN also fails the "&gt; 0"
        /// test.
        /// </summary>
        private List<string> ValidateTrenchCreationArguments(TrenchCreationArguments trenchCreationArguments)
        {
            var errors = new List<string>();
            if (!trenchCreationArguments.TrenchWidth.HasValue ||
                !(trenchCreationArguments.TrenchWidth > 0))
                errors.Add(string.Format(Resources.VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE, Resources.TRENCH_WIDTH, trenchCreationArguments.Oid));
            if (!trenchCreationArguments.ElevationStart.HasValue)
                errors.Add(string.Format(Resources.VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE, Resources.TRENCH_START_ELEVATION, trenchCreationArguments.Oid));
            if (!trenchCreationArguments.ElevationEnd.HasValue)
                errors.Add(string.Format(Resources.VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE, Resources.TRENCH_END_ELEVATION, trenchCreationArguments.Oid));
            if (!trenchCreationArguments.DiscretizationLength.HasValue ||
                !(trenchCreationArguments.DiscretizationLength > 0))
                errors.Add(string.Format(Resources.VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE, Resources.TRENCH_DISCRETISATION, trenchCreationArguments.Oid));
            if (!trenchCreationArguments.DiscretizationLength.HasValue ||
                !(trenchCreationArguments.DiscretizationLength > 0))
                errors.Add(string.Format(Resources.VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE, Resources.TRENCH_DISCRETISATION, trenchCreationArguments.Oid));
            // Multipart lines are rejected because the cutting walks one continuous path by
            // distance from its start.
            if (trenchCreationArguments.Polyline.IsMultipart())
                errors.Add($"Line with OID = {trenchCreationArguments.Oid} contains a multipart feature");
            if (trenchCreationArguments.Polyline.IsNullOrEmpty())
                errors.Add($"Line with OID = {trenchCreationArguments.Oid} contains an empty geometry");

            return errors;
        }

        /// <summary>
        /// Produces the buffer polygon of one line in a fresh scratch workspace and hands it, with
        /// the line, to the overload that slices it.
        /// </summary>
        private void CreateTrench(TrenchCreationArguments trenchCreationArguments)
        {
            var geoprocessor = new FogGeoprocessor();
            IFogProgressBar dummyProgressBar = new DummyProgressBar();
            var scratchWorkspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            var inputFeatureClass = m_polylineLayer.FeatureClass;
            // The filter limits the buffer to the single feature with this OID.
            var query = $"{inputFeatureClass.OIDFieldName} = {trenchCreationArguments.Oid}";
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            IPolygon bufferPolygon;
            // The buffer radius is half the width, so the polygon spans the full TrenchWidth
            // across the line; validation guarantees that Value is set.
            var buffer = geoprocessor.BufferFeatureClass(inputFeatureClass, queryFilter, trenchCreationArguments.TrenchWidth.Value/2, false, scratchWorkspace, "buffer", dummyProgressBar);
            using (var cursor = FOGCursor.MakeSearchCursor(buffer, null))
            {
                // If the buffer yields no feature, this line adds no measures and the run
                // continues.
                if (!cursor.GetNext()) return;
                bufferPolygon = cursor.CurrentFeature.ShapeCopy as IPolygon;
            }
            var line = trenchCreationArguments.Polyline;
            CreateTrench(line, bufferPolygon, trenchCreationArguments);
        }

        /// <summary>
        /// Walks along the line, cutting the buffer polygon across at each division position. The
        /// part kept as leftPart is carried forward to the next cut, and rightPart becomes one
        /// measure polygon.
        /// </summary>
        private void CreateTrench(IPolyline line, IPolygon bufferPolygon, TrenchCreationArguments trenchCreationArguments)
        {
            var lineLength = line.Length;
            string trenchToolPBarLabel = Resources.CREATE_TRENCHES;
            if (trenchCreationArguments.TrenchName != null)
            {
                trenchToolPBarLabel = trenchToolPBarLabel + " " + trenchCreationArguments.TrenchName;
            }
            TrenchToolprogressBar.Initialize(trenchToolPBarLabel, lineLength);
            // Example: length 100 and discretization 30 give Round(3.33) = 3 divisions of 33.33; a
            // line shorter than half the discretization still gets one division.
            var countCreateDivisions = (int)Math.Round(lineLength / trenchCreationArguments.DiscretizationLength.Value);
            countCreateDivisions = Math.Max(countCreateDivisions, 1);
            double divisionLenght = lineLength / countCreateDivisions;
            IPolyline normalCutPolyline;
            IPolygon currentPolygon = bufferPolygon;
            double currentCutPosition = 0;
            double additionalDistance = 0;
            double previousCutPosition = 0;
            int measureCounter = 0;
            var isEnabled = false;
            while (!isEnabled)
            {
                // When the next cut would leave less than a third of a division, it jumps to the
                // line end instead. With the 100/3 example, the cut after 66.67 lands near 100 and
                // is set exactly to 100, which ends the loop.
                if (currentCutPosition + divisionLenght*0.33 >= lineLength)
                {
                    currentCutPosition = lineLength;
                    isEnabled = true;
                }
                CreateQueryNormalPolyline(currentCutPosition, line, trenchCreationArguments, out normalCutPolyline);
                var topo = (ITopologicalOperator) currentPolygon;
                IGeometry leftPart;
                IGeometry rightPart;
                try
                {
                    // A cut that throws is retried by CutPolygon slightly further along the line;
                    // additionalDistance records that shift.
                    topo.Cut(normalCutPolyline, out leftPart, out rightPart);
                }
                catch
                {
                    CutPolygon(normalCutPolyline, currentCutPosition, divisionLenght, trenchCreationArguments, topo,
                        out leftPart, out rightPart, out additionalDistance);
                    // After a shifted cut, the rest of the line is divided again into whole
                    // multiples of the discretization length, so later cuts still end on the line
                    // end.
                    var countRemainDivisions = (int) Math.Floor((lineLength - (currentCutPosition + additionalDistance))/
                                                                trenchCreationArguments.DiscretizationLength.Value);
                    divisionLenght = (lineLength - (currentCutPosition + additionalDistance)) / countRemainDivisions;
                }
                //add measure
                var t = previousCutPosition;
                currentCutPosition += additionalDistance;
                additionalDistance = 0;
                // The first cut, at position 0, only trims the buffer's rounded start cap, and its
                // right part is dropped instead of becoming a measure.
                if (measureCounter != 0)
                {
                    // The elevation is interpolated linearly at the slice's midpoint, (previous +
                    // current) / 2. Example: start 10, end 20, length 100 and a slice from 33.33
                    // to 66.67 give 10 + 0.1 × 50 = 15.
                    var currentElevation = trenchCreationArguments.ElevationStart.Value +
                                           (trenchCreationArguments.ElevationEnd.Value -
                                            trenchCreationArguments.ElevationStart.Value)/lineLength*
                                           (currentCutPosition - (currentCutPosition - t)/2);
                    // The first slice takes exactly the start elevation, and the slice that ends
                    // at the line end takes exactly the end elevation.
                    if (measureCounter == 1)
                        currentElevation = trenchCreationArguments.ElevationStart.Value;
                    if(currentCutPosition == lineLength)
                        currentElevation = trenchCreationArguments.ElevationEnd.Value;
                    m_measureArguments.Add(new MeasureArguments
                    {
                        Polygon = (IPolygon)rightPart,    
                        Elevation = currentElevation,
                        Name = trenchCreationArguments.TrenchName,
                        MeasureNumber = measureCounter,
                    });
                }
                // The remainder becomes the polygon for the next cut, so every slice comes from
                // the ever-shrinking buffer.
                currentPolygon = (IPolygon)leftPart;
                previousCutPosition = currentCutPosition;
                currentCutPosition += divisionLenght;
                measureCounter++;
                TrenchToolprogressBar.SetPosition(currentCutPosition);
            }
        }

        /// <summary>
        /// Writes one feature per collected measure through a single insert cursor, then disposes
        /// the progress bar and refreshes the map document.
        /// </summary>
        private void CreateMeasures()
        {
            var measureElement = m_structure["Measures"];
            TrenchToolprogressBar.Initialize(Resources.CREATE_TRENCH_MEASURES, m_measureArguments.Count);
            using (var measureInsertCursor = FOGCursor.MakeInsertCursor(measureElement.ESRIFeatureClass))
            {
                // One row buffer is reused for all inserts; it is reset to the default values
                // before each row so that no values carry over.
                var buffer = GdbUtils.CreateFeatureBuffer(measureElement.ESRIFeatureClass);
                foreach (var measure in m_measureArguments)
                {
                    string electedId;
                    if (measure.Name == null)
                    {
                        electedId = measureElement.GetNewUniqueId();
                    }
                    else
                    {
                        // Example: name "T1" and measure number 3 give "T1 3"; numbering starts at
                        // 1 for each trench.
                        electedId = measure.Name + " " + measure.MeasureNumber;
                    }
                    GdbUtils.FillRowBufferByDefaultValues(buffer, measureElement.ESRITable);
                    buffer.Shape = measure.Polygon;
                    measureElement.SetRowValue(buffer, "ElevationChange", measure.Elevation);
                    // Every measure is written as an absolute elevation, taken from the
                    // interpolated value.
                    measureElement.SetRowValue(buffer, "Absolute", true);
                    measureElement.SetRowValue(buffer, "MeasureID", electedId);
                    measureInsertCursor.InsertRow(buffer);
                    TrenchToolprogressBar.Step();
                }
            }
            TrenchToolprogressBar.Dispose();
            var mxDocument = (IMxDocument)m_structure.Application.Document;
            mxDocument.UpdateContents();
            mxDocument.ActiveView.Refresh();
        }

        /// <summary>
        /// Builds a straight line across the trench at the given distance along the line. It joins
        /// the end points of the left and right normals, each width/2 + 0.01 long, so the cut
        /// reaches just beyond the buffer's edges. Example: a width of 4 gives normals of 2.01 and
        /// a cut line of 4.02.
        /// </summary>
        private void CreateQueryNormalPolyline(double positionOnLine, IPolyline line, TrenchCreationArguments trenchCreationArguments, out IPolyline cutPolyline)
        {
            var origin = GeometryUtils.CreatePointAsIs(0d, 0d, m_spatialReference);
            var normalLeft = GeometryUtils.CreateLine(origin, origin);
            // The distance is absolute, not a ratio (asRatio false), and the negative length
            // points the normal to the other side of the line.
            line.QueryNormal(esriSegmentExtension.esriNoExtension, positionOnLine, false, -(trenchCreationArguments.TrenchWidth.Value/2+0.01),
                normalLeft);
            var normalRight = GeometryUtils.CreateLine(origin, origin);
            line.QueryNormal(esriSegmentExtension.esriNoExtension, positionOnLine, false, trenchCreationArguments.TrenchWidth.Value/2+0.01,
                normalRight);
            var leftPoint = normalLeft.ToPoint;
            var rigthPoint = normalRight.ToPoint;
            cutPolyline = GeometryUtils.CreatePolyline(new IPoint[] { leftPoint, rigthPoint });
        }

        /// <summary>
        /// Tries cuts further along the line in 0.01 steps until one succeeds, throwing once the
        /// shifted cut would pass the line end; skippedDistance reports how far the cut moved.
        /// </summary>
        private void CutPolygon(IPolyline polyline, double currentCutPosition, double segmentLength, TrenchCreationArguments trenchCreationArguments, ITopologicalOperator topo,
                        out IGeometry leftPart, out IGeometry rightPart, out double skippedDistance)
        {
            leftPart = default(IGeometry);
            rightPart = default(IGeometry);
            skippedDistance = 0;
            // Caps the attempts at 5,000,000 steps of 0.01, which is a shift of at most 50,000
            // units.
            const double multiplier = 5000000;
            var aLine = trenchCreationArguments.Polyline;
            IPolyline errorLine;
            var isSigned = false;
            var i = 1;

            while (!isSigned)
            {
                try
                {
                    skippedDistance = i*0.01;
                    CreateQueryNormalPolyline(currentCutPosition + skippedDistance, aLine, trenchCreationArguments, out errorLine);
                    topo.Cut(errorLine, out leftPart, out rightPart);
                    isSigned = true;
                }
                catch
                {
                    // Another step is taken only while the next shifted position still lies on the
                    // line; otherwise the whole trench run fails with an
                    // InvalidOperationException.
                    if (i < multiplier && currentCutPosition + (i + 1) * 0.01 <= aLine.Length)
                        i++;
                    else
                        throw new InvalidOperationException($"Line with OID = {trenchCreationArguments.Oid} could not be cut at position {currentCutPosition}");
                }
            }
        }

        /// <summary>
        /// Raw per-line values; the nullable fields are checked by ValidateTrenchCreationArguments
        /// before CreateTrench reads their Value.
        /// </summary>
        private class TrenchCreationArguments
        {
            public double? TrenchWidth { get; set; }
            public double? ElevationStart { get; set; }
            public double? ElevationEnd { get; set; }
            public double? DiscretizationLength { get; set; }
            public double Oid { get; set; }
            public string TrenchName { get; set; }
            public IPolyline Polyline { get; set; }
        }

        /// <summary>
        /// One slice of a trench, ready to be inserted as a row of the Measures class.
        /// </summary>
        private class MeasureArguments
        {
            public IPolygon Polygon { get; set; }
            public double Elevation { get; set; }
            public string Name { get; set; }
            public int MeasureNumber { get; set; }
        }
    }
}
