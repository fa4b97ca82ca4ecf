namespace FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.TerrainSectionResultViewing
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using Common;
    using Structure;
    using FOG.Project.Structure;
    using Interfaces;
    using Common.Controls;
    using Common.Utilities.Quick.Intersections;
    using Properties;
    using Project;

    /// <summary>
    /// The load terrain section from model formation results workflow.
    /// </summary>
    class TerrainSectionResultViewingWorkflow
    {
        /// <summary>
        /// Fog structure of project.
        /// </summary>
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Application context.
        /// </summary>
        private readonly ApplicationContext m_appContext;

        /// <summary>
        /// Column names of the profile table; the chart binds its x axis to XFieldName and its y
        /// series to ZFieldName and WlFieldName, and ZFieldName is also read from the intersected
        /// Topo classes.
        /// </summary>
        const string XFieldName = "x";
        const string ZFieldName = "z";
        const string WlFieldName = "WL";

        /// <summary>
        /// Initializes a new instance of the <see cref="TerrainSectionResultViewingWorkflow"/> class.
        /// </summary>
        public TerrainSectionResultViewingWorkflow(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);
        }

        /// <summary>
        /// Show result for the given terrain section id and model
        /// </summary>
        /// <param name="terrainSectionId">Terrain section id of terrain section to be viewed.</param>
        /// <param name="modelId">Model id of model to be used to retrieve terrain section result from</param>
        /// <param name="resultId">Result Id from model to be used to retrieve terrain section result from</param>
        /// <param name="useResult">A value indicating whether the result or the model is to be used for the terrain terrain section.</param>
        public void ShowResultForTerrainSection(string terrainSectionId, string modelId, string resultId, bool useResult)
        {
            // A model is always needed because the ground profile comes from the model's Topo
            // class; the result is optional and only adds the water level.
            if (modelId == null)
            {
                throw new FogValidationException(Properties.Resources.NO_MODEL_SELECTED);
            }
            string modelExtension = ".model";
            string resultExtension = ".result";
            string modelDir = modelId + modelExtension;
            // The result directory is used only when useResult is set and a result id is given;
            // otherwise the profile has no water level source and the decimated intersection is
            // skipped.
            string resultDir = (useResult && resultId != null ? resultId + resultExtension : null);

            string model2DDir = Path.Combine(m_structure.Project.GetWorkspace2D(), modelDir);
            string result2DDir = resultDir != null ? Path.Combine(m_structure.Project.GetWorkspace2D(), resultDir) : null;

            string modelDirGrid = Path.Combine(model2DDir, "Model2D.gdb");
            string resultDirGrid = result2DDir != null ? Path.Combine(result2DDir, "Result2D.gdb") : null;

            IWorkspace model2DWorkspace = GdbUtils.OpenWorkspaceFromFile(modelDirGrid, WorkspaceType.Gdb);
            IWorkspace result2DWorkspace = resultDirGrid != null ? GdbUtils.OpenWorkspaceFromFile(resultDirGrid, WorkspaceType.Gdb) : null;

            IFeatureClass topoFeatureClass = GdbUtils.OpenFeatureClassFromWorkspace(model2DWorkspace, "Topo");
            IFeatureClass topoDecimatedFeatureClass = result2DWorkspace != null ? GdbUtils.OpenFeatureClassFromWorkspace(result2DWorkspace, "Topo_decimated") : null;
            IFogElement terrainSectionElement = ((IFogDbContext<IFogElement>)m_structure)["TerrainSections"];
            IWorkspace scratch = GdbUtils.DefaultScratchWorkspace;

            // Open terrain section terrainSectionFeature
            IFeature terrainSectionFeature = terrainSectionElement.GetRow(terrainSectionId) as IFeature;
            if (terrainSectionFeature == null)
            {
                throw new FogValidationException("Cannot find feature for selected id " + terrainSectionId);
            }

            // Check geometry
            IGeometryCollection geometryCollectionTerrainSection = (IGeometryCollection)terrainSectionFeature.Shape;
            // Only single-path polylines are accepted because the sampling walks the segments of
            // Geometry[0] only and measures distance along one continuous path.
            if (geometryCollectionTerrainSection.GeometryCount != 1)
            {
                throw new FogValidationException("Polyline must have exactly one path. Multipart features are not allowed");
            }

            var segmentCollection = (ISegmentCollection)geometryCollectionTerrainSection.Geometry[0];

            // Get Points
            using (var progressBar = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                // One progress share each for sampling points, building the point class,
                // intersecting the model, collecting profile points and filling the table; a sixth
                // is added below when a result intersection also runs.
                int progressSteps = 5;

                if (topoDecimatedFeatureClass != null)
                {
                    progressSteps++;
                }
                progressBar.PrepareSimpleTaskSharing(progressSteps);

                IList<IPoint> points;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    points = GetPoints(segmentCollection, progress);
                }

                // Create point feature class for points with table with only a distance field
                string distanceFieldName = "distance";
                IFeatureClass pointFeatureClass;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    pointFeatureClass = CreatePointFeatureClass(points, distanceFieldName, progress);
                }

                // Intersect model feature class with point feature class and create intersection
                IFeatureClass intersectedFeatureClass;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    progress.Message = Properties.Resources.INTERSECTING;
                    intersectedFeatureClass = new QuickIntersectionClassConstructor()
                    {
                        ContainerClass = topoFeatureClass,
                        InnerClass = pointFeatureClass,
                        ProgressBar = progress
                    }.CreateIntersection(null);
                }

                // Intersect result feature class with point feature class and create intersection
                // only if result should be used
                IFeatureClass intersectedDecimatedFeatureClass = null;
                if (topoDecimatedFeatureClass != null)
                {
                    using (var progress = progressBar.CreateShareCoverer())
                    {
                        progress.Message = Properties.Resources.INTERSECTING;
                        intersectedDecimatedFeatureClass = new QuickIntersectionClassConstructor()
                        {
                            ContainerClass = topoDecimatedFeatureClass,
                            InnerClass = pointFeatureClass,
                            ProgressBar = progress
                        }.CreateIntersection(null);
                    }
                }

                // Get profile points from the intersected feature classes
                IList<Point> profilePoints;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    profilePoints = GetProfilePointsFromIntersectedFeatureClass(intersectedFeatureClass, intersectedDecimatedFeatureClass, distanceFieldName, progress);
                }

                // The profile table is dropped and recreated on every call, so an earlier profile
                // in the scratch workspace is overwritten.
                GdbUtils.DeleteTableInWorkspaceIfExists(scratch, "ProfileTable");
                var profileTable = GdbUtils.CreateTable(scratch, "ProfileTable", (IFields)null);

                // Add profile points to the profile table
                using (var progress = progressBar.CreateShareCoverer())
                {
                    FillTableFromProfilePoints(profilePoints, profileTable, useResult, progress);
                }

                CreateGraph(profileTable, modelId, useResult, terrainSectionId);
            }
        }

        /// <summary>
        /// Gets a list of points representing all points in given line.
        /// The points are ordered and on every line vertex as well as every .1m of the line.
        /// </summary>
        /// <param name="segmentCollection">The segment collection.</param>
        /// <param name="progressBar">The progress bar.</param>
        /// <returns>
        /// A list of points representing all points in given line.
        /// </returns>
        private IList<IPoint> GetPoints(ISegmentCollection segmentCollection, IFogProgressBar progressBar)
        {
            IList<IPoint> points = new List<IPoint>();

            progressBar.Initialize(Common.Properties.Resources.MESSAGE_PREPARING, segmentCollection.SegmentCount);

            for (int i = 0; i < segmentCollection.SegmentCount; i++)
            {
                ISegment segment = segmentCollection.get_Segment(i);
                // Each segment contributes only its start point; its end point is the next
                // segment's start, so adding it would duplicate vertices.
                points.Add(segment.FromPoint);

                // calculate number of iterations so that number of points in segment is at least every 0.1m in segment
                int iterations = Convert.ToInt32(Math.Round(segment.Length / 0.1)) - 1;
                double distance = segment.Length / (iterations + 1);

                for (int j = 0; j < iterations; j++)
                {
                    IPoint point = new PointClass();
                    ((IConstructPoint)point).ConstructAlong(segment, esriSegmentExtension.esriNoExtension, (j + 1) * distance, false);

                    points.Add(point);
                }

                // The final end point is added only once, after the last segment, to close the
                // line.
                if (i == segmentCollection.SegmentCount - 1)
                {
                    points.Add(segment.ToPoint);
                }

                progressBar.Step();
            }

            return points;
        }

        /// <summary>
        /// Creates the point feature class and calculates the distance attribute.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="distanceFieldName">Name of the distance field.</param>
        /// <param name="progressBar">The progress bar.</param>
        /// <returns>
        /// The created feature class.
        /// </returns>
        private IFeatureClass CreatePointFeatureClass(IList<IPoint> points, string distanceFieldName, IFogProgressBar progressBar)
        {
            var scratch = GdbUtils.DefaultScratchWorkspace;

            // The scratch point class is recreated each time so its features match only the
            // current section.
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(scratch, "TerrainSectionPoints");
            IField distanceField = GdbUtils.CreateField(distanceFieldName, distanceFieldName, esriFieldType.esriFieldTypeDouble, 8, null, true);
            IList<IField> fields = new List<IField> { distanceField };
            IFeatureClass pointFeatureClass = GdbUtils.CreateFeatureClass(
                scratch,
                "TerrainSectionPoints",
                esriGeometryType.esriGeometryPoint,
                ((IFogDbContext<IFogElement>)m_structure)["TerrainSections"].ESRISpatialReference,
                fields);

            double distance = 0;
            int objectId = 0;
            IPoint previousPoint = null;
            int distanceFieldIndex = pointFeatureClass.FindField(distanceFieldName);
            IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(pointFeatureClass);

            progressBar.Initialize(Common.Properties.Resources.MESSAGE_PREPARING, points.Count);

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(pointFeatureClass))
            {
                foreach (IPoint point in points)
                {
                    // Distance is cumulative chainage along the sampled points, starting at 0 for
                    // the first point; e.g. points at (0,0), (3,4), (3,5) get distances 0, 5 and
                    // 6.
                    if (previousPoint != null)
                    {
                        // pow = Math.Pow(..., 2) is much slower than multiplying by self! -> see https://docs.microsoft.com/en-us/archive/blogs/ricom/make-your-code-100x-faster-using-this-one-weird-trick
                        double xdiff = point.X - previousPoint.X;
                        double ydiff = point.Y - previousPoint.Y;
                        distance += Math.Sqrt(xdiff * xdiff + ydiff * ydiff);
                    }

                    // A copy is stored so the feature shape is independent of the point object
                    // kept in the list.
                    featureBuffer.Shape = GeometryUtils.CreateCopy(point);
                    featureBuffer.set_Value(distanceFieldIndex, distance);
                    cursor.InsertFeature(featureBuffer);
                    objectId++;
                    previousPoint = point;
                    progressBar.Step();
                }
            }

            return pointFeatureClass;
        }

        /// <summary>
        /// Gets a list of terrain section profile points with distance from a polyline consisting of x, z and waterlevel for each point
        /// and sorted by x and z from two intersected feature classes with number of intersection points between both feature classes
        /// often not being equal due to different intersection points.
        /// </summary>
        /// <param name="intersectedModelFeatureClass">The intersected model feature class.</param>
        /// <param name="intersectedResultFeatureClass">The intersected result feature class.</param>
        /// <param name="distanceFieldName">Name of the distance field.</param>
        /// <param name="progressBar">The progress bar.</param>
        /// <returns>
        /// A list of terrain section profile points with distance from a polyline consisting of x, z and waterlevel for each point
        /// and sorted by x and z
        /// </returns>
        private IList<Point> GetProfilePointsFromIntersectedFeatureClass(IFeatureClass intersectedModelFeatureClass, IFeatureClass intersectedResultFeatureClass, string distanceFieldName, IFogProgressBar progressBar)
        {
            int modelZFieldIndex = intersectedModelFeatureClass.FindField(ZFieldName);
            int modelDistanceFieldIndex = intersectedModelFeatureClass.FindField(distanceFieldName);

            int progressSteps = intersectedModelFeatureClass.FeatureCount(null);
            if (intersectedResultFeatureClass != null)
            {
                progressSteps += intersectedResultFeatureClass.FeatureCount(null);
            }
            progressSteps *= 2;

            progressBar.Initialize(Common.Properties.Resources.MESSAGE_PREPARING, progressSteps);

            List<Point> points = new List<Point>();
            // Maps each chainage to its index in points; a value of -1 marks a chainage hit by
            // more than one model feature, e.g. a point on a shared cell edge, and such points are
            // dropped from the profile.
            Dictionary<double, int> pointsDictByDistance = new Dictionary<double, int>();

            using (FOGCursor modelCursor = FOGCursor.MakeSearchCursor(intersectedModelFeatureClass, null, true))
            {
                foreach (IRow row in modelCursor.Rows)
                {
                    double distance = (double)GdbUtils.GetRowValue(row, modelDistanceFieldIndex);
                    double modelZ = (double)GdbUtils.GetRowValue(row, modelZFieldIndex);

                    // A repeated distance marks the chainage as ambiguous instead of keeping
                    // either z value, but the first point stays in the list and is filtered out
                    // later by the -1 check.
                    if (pointsDictByDistance.ContainsKey(distance))
                    {
                        pointsDictByDistance[distance] = -1;
                    }
                    else
                    {
                        // Water level starts equal to z, so without a result the water line lies
                        // on the ground and adds nothing to the chart.
                        points.Add(new Point(distance, modelZ, modelZ));
                        pointsDictByDistance[distance] = points.Count - 1;
                    }

                    progressBar.Step();
                }
            }

            // If a result feature class exists -> read waterlevel from it and add it to points, else waterlevel will be the same as z
            if (intersectedResultFeatureClass != null)
            {
                int resultWaterlevelFieldIndex = intersectedResultFeatureClass.FindField("WLevelMax");
                int resultZFieldIndex = intersectedResultFeatureClass.FindField(ZFieldName);
                int distanceFieldIndex = intersectedResultFeatureClass.FindField(distanceFieldName);

                using (FOGCursor resultCursor = FOGCursor.MakeSearchCursor(intersectedResultFeatureClass, null, true))
                {
                    foreach (IRow resultRow in resultCursor.Rows)
                    {
                        double distance = (double)GdbUtils.GetRowValue(resultRow, distanceFieldIndex);
                        double resultZ = (double)GdbUtils.GetRowValue(resultRow, resultZFieldIndex);

                        // WLevelMax holds a depth, not an elevation; adding the result cell's z
                        // turns it into an absolute water level. A null depth leaves the water
                        // level null.
                        double? resultWaterlevel = (double?)GdbUtils.GetRowValue(resultRow, resultWaterlevelFieldIndex);
                        if (resultWaterlevel.HasValue)
                        {
                            resultWaterlevel = resultWaterlevel + resultZ;
                        }

                        // Result points only update chainages that exist uniquely in the model
                        // intersection; result points at other chainages or at ambiguous ones are
                        // ignored.
                        if (pointsDictByDistance.ContainsKey(distance) && pointsDictByDistance[distance] >= 0)
                        {
                            points[pointsDictByDistance[distance]].WaterLevel = resultWaterlevel;
                        }

                        progressBar.Step();
                    }
                }
            }

            PointXComparer comparer = new PointXComparer();
            // Sorting by chainage restores line order, because the intersection output order is
            // not relied upon.
            points.Sort(comparer);

            List<Point> profilePoints = new List<Point>();
            Point lastPoint = null;

            for (int i = 0; i < points.Count; i++)
            {
                // Excludes the ambiguous chainages marked with -1 while reading the model
                // intersection.
                bool toAdd = pointsDictByDistance.ContainsKey(points[i].X) && pointsDictByDistance[points[i].X] >= 0;
                // A point is dropped when its previous kept point and the next point share its z
                // and water level, so flat stretches collapse to their end points. The first and
                // last points are always kept, and the next point is compared even if it is itself
                // dropped later.
                if (toAdd && lastPoint != null && i < points.Count - 1 && lastPoint.Y == points[i].Y && points[i + 1].Y == points[i].Y) // if Ys of current point lastPoint and next point in profile are equal and they are not the last two points
                {
                    if (lastPoint.WaterLevel == points[i].WaterLevel && points[i + 1].WaterLevel == points[i].WaterLevel)
                    {
                        toAdd = false;   // skip point if it doesnt add any new information. (i.e. it is on a straight line in profile)
                    }
                }

                if (toAdd)
                {
                    profilePoints.Add(points[i]);
                    lastPoint = points[i];
                }
                progressBar.Step();
            }

            return profilePoints;
        }

        /// <summary>
        /// Fills a geodatabase table based on an ordered point list consisting of x, z and waterlevel for each point.
        /// </summary>
        /// <param name="profilePoints">An ordered point list consisting of x, z and waterlevel for each point.</param>
        /// <param name="profileTable">A geodatabase table.</param>
        /// <param name="withWaterlevel">if set to <c>true</c> <see cref="profilePoints"/> has waterlevel values otherwise just fields x and z are filled.</param>
        /// <param name="progressBar">The progress bar.</param>
        private void FillTableFromProfilePoints(IList<Point> profilePoints, ITable profileTable, bool withWaterlevel, IFogProgressBar progressBar)
        {
            // Fields are added to the freshly created table here, so the table must be new;
            // calling this on a table that already has these fields is not handled.
            profileTable.CreateAndAddField(XFieldName, XFieldName, esriFieldType.esriFieldTypeDouble, 8, null, true);
            profileTable.CreateAndAddField(ZFieldName, ZFieldName, esriFieldType.esriFieldTypeDouble, 8, null, true);
            if (withWaterlevel)
            {
                profileTable.CreateAndAddField(WlFieldName, WlFieldName, esriFieldType.esriFieldTypeDouble, 8, null, true);
            }

            int xFieldIndex = profileTable.Fields.FindField(XFieldName);
            int zFieldIndex = profileTable.Fields.FindField(ZFieldName);
            // The water level column exists only when withWaterlevel is set; -1 is never written
            // because the write below is guarded by the same flag.
            int wlFieldIndex = withWaterlevel ? profileTable.Fields.FindField(WlFieldName) : -1;

            progressBar.Initialize(Resources.CREATING_TABLE, profilePoints.Count);

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(profileTable))
            {
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(profileTable);
                foreach (Point point in profilePoints)
                {
                    GdbUtils.SetRowValue(rowBuffer, xFieldIndex, point.X);
                    GdbUtils.SetRowValue(rowBuffer, zFieldIndex, point.Y);
                    if (withWaterlevel)
                    {
                        GdbUtils.SetRowValue(rowBuffer, wlFieldIndex, point.WaterLevel);
                    }
                    cursor.InsertRow(rowBuffer);
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Creates a graph instance with a given table, a chart title and axis titles.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="name">Name of the model.</param>
        /// <param name="isResult">A value indicating whether the water level of a result is shown.</param>
        /// <param name="terrainSectionName">Name of the terrain section.</param>
        private void CreateGraph(ITable table, string name, bool isResult, string terrainSectionName)
        {
            // Title built from the section id and model id, e.g. "TS_7_base" for section 7 and
            // model base.
            string title = "TS_" + terrainSectionName + "_" + name;
            string graphTitle = isResult ? String.Format(Resources.TERRAIN_SECTION_GRAPH_TITLE_RESULT, terrainSectionName, name) : String.Format(Resources.TERRAIN_SECTION_GRAPH_TITLE, terrainSectionName, name);
            string xAxisTitle = XFieldName + " [" + Common.Properties.Resources.UNIT_M + "]";
            string yAxisTitle = isResult ? ZFieldName + ", " + WlFieldName + " [" + Common.Properties.Resources.UNIT_M_NN + "]" : ZFieldName + " [" + Common.Properties.Resources.UNIT_M_NN + "]";
            
            GraphCreator graphCreator = new GraphCreator(m_structure);
            // Passing null for the second y field draws the ground line only.
            var yFieldName2 = isResult ? WlFieldName : null ;
            graphCreator.CreateGraph(table, title, graphTitle, XFieldName, ZFieldName, yFieldName2, xAxisTitle, yAxisTitle, false);
        }
        
        private class Point
        {
            public Point(double x, double y, double? waterLevel)
            {
                X = x;
                Y = y;
                WaterLevel = waterLevel;
            }

            /// <summary>
            /// The x value
            /// </summary>
            public double X { get; set; }
            /// <summary>
            /// The y value
            /// </summary>
            public double Y { get; set; }
            /// <summary>
            /// The water level value. This can be null.
            /// </summary>
            public double? WaterLevel { get; set; }
        }

        /// <summary>
        /// Orders profile points by chainage only; equal chainages compare as equal, so their
        /// relative order after the sort is not fixed.
        /// </summary>
        private class PointXComparer : IComparer<Point>
        {
            public int Compare(Point point1, Point point2)
            {
                if (point1.X < point2.X)
                {
                    return -1;
                }
                else if (point1.X == point2.X)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        }
    }
}
