/*
 * Generates inlet points spaced along polygon outlines and stores them as new features of the
 * Inlets class. CreateInlets first reads options from a dialog. It then gets the polygons either
 * by buffering pipes of the chosen sewer types into a temporary layer or by taking a user-chosen
 * polygon layer directly. Points are sampled along each polygon's perimeter and kept only if they
 * fall inside a Boundaries polygon and outside every Buildings polygon. Survivors are inserted in
 * a single edit operation. One progress dialog is split into weighted shares, and each processing
 * step consumes the next share in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.FOG2DTools.InletGenerator
{
    using HeSewerType = Evdania.Extran.Data.DataObjectsEnums.HeSewerType;

    public class InletGenerator
    {
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Spatial reference of the Inlets class; source polygons are projected into it, so every
        /// sampled point is already in the target class's reference when inserted.
        /// </summary>
        private readonly ESRI.ArcGIS.Geometry.ISpatialReference m_spatialReference;

        public InletGenerator(IFogStructure structure)
        {
            m_structure = structure;
            m_spatialReference = ((IFogDbContext<IFogElement>)structure)["Inlets"].ESRISpatialReference;
        }

        public void CreateInlets()
        {
            double distanceBetweenInlets = 0;
            double distanceFromPipes = 0;
            bool fromPipes = false;
            List<HeSewerType> sewerTypes = null;

            IFeatureLayer refLayer;
            bool selectionOnly;
            using (var form = new InletGeneratorForm(m_structure))
            {
                // Cancelling the dialog returns before any work. Every later early return also
                // leaves the database untouched, because editing only starts in the final step.
                if (form.ShowDialog(m_structure.Project.OwnerHWnd) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                fromPipes = form.FromPipes;
                distanceFromPipes = form.DistanceFromPipes;
                sewerTypes = form.SewerTypes;
                distanceBetweenInlets = form.DistanceBetweenInlets;
                refLayer = form.Layer;
                selectionOnly = form.ApplyOnSelectionOnly;
            }
            using (var allProgress = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                if (fromPipes)
                {
                    // One weight per share coverer created below, in creation order: buffering,
                    // sampling, validation and writing here; sampling, validation and writing in
                    // the three-weight branch.
                    allProgress.PrepareWeightedTaskSharing(10, 2, 2, 1);
                }
                else
                {
                    allProgress.PrepareWeightedTaskSharing(10, 2, 1);
                }
                List<ESRI.ArcGIS.Geometry.IPoint> coordinates;

                if (fromPipes)
                {
                    IFeatureLayer replaceLayer = null;
                    using (var progress = allProgress.CreateShareCoverer())
                    {
                        replaceLayer = GetReferenceLayerFromPipes(sewerTypes, distanceFromPipes, selectionOnly, progress);
                    }
                    if (replaceLayer == null)
                    {
                        return;
                    }
                    using (var progress = allProgress.CreateShareCoverer())
                    {
                        // Selection is passed as false because any pipe selection was already
                        // applied when building the buffered layer, so all of its features are
                        // used.
                        coordinates = GetInletCoordinatesFromReferenceLayer(replaceLayer, distanceBetweenInlets, false, progress);
                    }
                }
                else
                {
                    using (var progress = allProgress.CreateShareCoverer())
                    {
                        coordinates = GetInletCoordinatesFromReferenceLayer(refLayer, distanceBetweenInlets, selectionOnly, progress);
                    }
                }
                if (!coordinates.Any())
                {
                    return;
                }
                List<ESRI.ArcGIS.Geometry.IPoint> validCoordinates;
                using (var progress = allProgress.CreateShareCoverer())
                {
                    validCoordinates = GetValidCoordinates(coordinates, progress);
                }
                if (!validCoordinates.Any())
                {
                    return;
                }
                using (var progress = allProgress.CreateShareCoverer())
                {
                    CreateInlets(validCoordinates, progress);
                }
            }
        }

        private List<ESRI.ArcGIS.Geometry.IPoint> GetInletCoordinatesFromReferenceLayer(IFeatureLayer referenceLayer, double distance, bool selectionOnly, IFogProgressBar progressBar)
        {
            var coordinates = new List<ESRI.ArcGIS.Geometry.IPoint>();
            progressBar.Initialize(Resources.CREATING_INLETS,
                selectionOnly ? referenceLayer.GetSelectedFeatureCount() : referenceLayer.FeatureClass.FeatureCount(null));
            using (var cursor = selectionOnly
                ? FOGCursor.MakeSearchCursor(referenceLayer, null, true, CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(referenceLayer.FeatureClass, null, true))
            {
                foreach (ESRI.ArcGIS.Geodatabase.IFeature feature in cursor.Features)
                {
                    progressBar.Step();
                    if (feature.Shape.IsNullOrEmpty())
                    {
                        continue;
                    }
                    var polygon = ((ESRI.ArcGIS.Geometry.IPolygon)feature.Shape).CopyAndProject<ESRI.ArcGIS.Geometry.IPolygon>(m_spatialReference);
                    // Point count is the perimeter divided by the spacing, rounded to nearest. For
                    // example, a perimeter of 104 with spacing 10 gives 10 points, actually spaced
                    // 10.4 apart. A perimeter under half the spacing yields no points.
                    var numberOfPoints = (int)Math.Round(polygon.Length / distance, 0);
                    for (int ptIndex = 0; ptIndex < numberOfPoints; ++ptIndex)
                    {
                        // Ratios run from 0 up to but excluding 1. On a closed ring ratio 1
                        // coincides with ratio 0, so this avoids placing two inlets at the start
                        // point.
                        var atRatio = ptIndex / (double)numberOfPoints;
                        // A new point object is created for each sample because QueryPoint writes
                        // into the supplied point. Reusing one instance would make every list
                        // entry the same object.
                        var point = GeometryUtils.CreatePointAsIs(0.0, 0.0, m_spatialReference);
                        polygon.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, atRatio, true, point);
                        coordinates.Add(point);
                    }
                }
            }
            return coordinates;
        }

        private void CreateInlets(List<ESRI.ArcGIS.Geometry.IPoint> coordinates, IFogProgressBar progressBar)
        {
            // The insert runs inside an edit operation. On any exception the edits are aborted and
            // the exception rethrown, so no partial set of inlets is kept. The document refresh
            // runs only after a successful stop.
            var editor = new FogWorkspaceEditingOperation(m_structure.Workspace);
            editor.StartEditing();
            try
            {
                WriteInletsToDatabase(coordinates, progressBar);
                editor.StopEditing(@"Create inlets");
            }
            catch (Exception)
            {
                editor.AbortEditing();
                throw;
            }

            var mxDoc = (IMxDocument)m_structure.Application.Document;
            mxDoc.UpdateContents();
            mxDoc.ActiveView.Refresh();
        }

        private List<ESRI.ArcGIS.Geometry.IPoint> GetValidCoordinates(List<ESRI.ArcGIS.Geometry.IPoint> allCoordinates, IFogProgressBar progressBar)
        {
            var boundariesLayer = ((IFogDbContext<IFogElement>)m_structure)["Boundaries"].ESRIFeatureClass;
            var buildingsLayer = ((IFogDbContext<IFogElement>)m_structure)["Buildings"].ESRIFeatureClass;
            // The unions merge all boundary and building polygons into one area each, used by
            // HasOverlappingAreas for non-point geometries.
            var boundariesArea = boundariesLayer.MakePolygonUnion(null);
            var buildingsArea = buildingsLayer.MakePolygonUnion(null);
            var validCoordinates = new List<ESRI.ArcGIS.Geometry.IPoint>();
            progressBar.Initialize(Resources.CREATING_INLETS, allCoordinates.Count);
            // Without any boundary area no point can be valid, so an empty list is returned before
            // any progress step.
            if (boundariesArea.IsNullOrEmpty())
            {
                return validCoordinates;
            }

            var buildingsNullOrEmpty = buildingsArea.IsNullOrEmpty();
            using (var boundariesQuery = FogSpatialIndexQuery.CreateForEntireClass(boundariesLayer, null, null))
            using (var buildingsQuery = FogSpatialIndexQuery.CreateForEntireClass(buildingsLayer, null, null))
            {
                foreach (var point in allCoordinates)
                {
                    progressBar.Step();
                    // A point must hit at least one boundary feature. It is then rejected if it
                    // hits a building, and the building query is skipped entirely when there are
                    // no buildings.
                    if (!HasOverlappingAreas(point, boundariesQuery, boundariesArea))
                    {
                        continue;
                    }
                    if (buildingsNullOrEmpty || !HasOverlappingAreas(point, buildingsQuery, buildingsArea))
                    {
                        validCoordinates.Add(point);
                    }
                }
            }
            return validCoordinates;
        }

        /// <summary>
        /// Tests a geometry against a feature class via its spatial index. For points, any
        /// intersecting feature counts as overlap and the united area is not consulted. Other
        /// geometries are rechecked against the united area. Null or empty input throws.
        /// </summary>
        private bool HasOverlappingAreas(ESRI.ArcGIS.Geometry.IGeometry geometry, FogSpatialIndexQuery indexQuery, ESRI.ArcGIS.Geometry.IPolygon unitedArea)
        {
            if (geometry.IsNullOrEmpty())
            {
                throw new ArgumentNullException(@"geometry");
            }
            var indices = indexQuery.GetIntersectingFeatureOids(geometry);
            if (indices == null || indices.Length == 0)
            {
                return false;
            }
            if (geometry.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
            {
                return true;
            }
            return GeometryUtils.IsReallyIntersectingArea(geometry, unitedArea);
        }

        private void WriteInletsToDatabase(List<ESRI.ArcGIS.Geometry.IPoint> coordinates, IFogProgressBar progressBar)
        {
            var dbContext = ((IFogDbContext<IFogElement>)m_structure)["Inlets"];
            // One new unique id is reserved per coordinate up front. The ids are consumed in list
            // order through count, so the list holds exactly as many ids as inserts.
            var ids = dbContext.GetNewUniqueIds(coordinates.Count);
            int count = 0;
            progressBar.Initialize(Resources.CREATING_INLETS, coordinates.Count);
            using (var cursor = FOGCursor.MakeInsertCursor(dbContext.ESRIFeatureClass, true))
            {
                // A single feature buffer is reused for every row. Shape and InletID are
                // overwritten before each InsertRow, so no value carries over between rows.
                var buffer = GdbUtils.CreateFeatureBuffer(dbContext.ESRIFeatureClass);
                foreach (var coordinate in coordinates)
                {
                    progressBar.Step();
                    buffer.Shape = coordinate;
                    var id = ids[count++];
                    dbContext.SetRowValue(buffer, "InletID", id);
                    cursor.InsertRow(buffer);
                }
            }
        }

        private IFeatureLayer GetReferenceLayerFromPipes(List<HeSewerType> sewerTypes, double distanceFromPipe, bool forSelectedPipes, IFogProgressBar progressBar)
        {
            // With no sewer types chosen there is nothing to buffer. Null makes CreateInlets
            // return without creating inlets.
            if (!sewerTypes.Any())
            {
                return null;
            }

            var pipesLayer = ((IFogDbContext<IFogElement>)m_structure)["Pipe"];
            var sewerTypesAsInt = new List<int>();
            foreach (var type in sewerTypes)
            {
                sewerTypesAsInt.Add((int)type);
            }
            // When three sewer types are chosen no Type filter is built, so all pipes are
            // included. Otherwise the filter lists the chosen types as integers.
            string querySStr = sewerTypes.Count == 3 ? null
                : pipesLayer.FieldInList("Type", sewerTypesAsInt);

            if (forSelectedPipes)
            {
                // With selection only, the selected pipe OIDs matching the type filter replace
                // that filter by an OID list. If none match, null ends the run.
                var selectionQuery = querySStr == null ? null : GdbUtils.CreateQueryFilter(string.Empty, querySStr);
                var iods = GdbUtils.GetSelectedOids(pipesLayer.ESRIFeatureLayer, selectionQuery);
                if (iods.Any())
                {
                    querySStr = pipesLayer.OidInList(iods);
                }
                else
                {
                    return null;
                }
            }
            var query = querySStr == null ? null : GdbUtils.CreateQueryFilter(string.Empty, querySStr);

            var geoprocessor = new FogGeoprocessor();
            ESRI.ArcGIS.Geodatabase.IWorkspace scratch;
            // The scratch workspace is created and its provider disposed before use. The buffer
            // output is written there as PipesBuffered.
            using (var workspaceProvider = new FileScratchWorkspaceProvider())
            {
                scratch = (ESRI.ArcGIS.Geodatabase.IWorkspace)workspaceProvider.CreateWorkspace();
            }
            // Progress is sized by the number of pipes that pass the final query, which are the
            // features fed to the buffer operation.
            progressBar.Initialize(Resources.CREATING_INLETS, pipesLayer.ESRIFeatureClass.FeatureCount(query));
            // Each filtered pipe is buffered by distanceFromPipe. The result is converted to a
            // feature layer whose polygon outlines then become the sampling paths for the inlets.
            var bufferedResult = geoprocessor.BufferFeatureClass(pipesLayer.ESRIFeatureClass, query, distanceFromPipe, true, scratch, @"PipesBuffered", progressBar);
            return geoprocessor.ConvertToInternalFeatureLayer(bufferedResult, @"BufferedPipesLayer", null);
        }
    }
}
