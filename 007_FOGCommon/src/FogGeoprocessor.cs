/*
 * Runs feature class and raster operations, most of them writing a new dataset into a given
 * workspace and returning it opened. Some hand a tool to a MainThreadGeoprocessor and then open
 * the output by its name. The others read the input through FOGCursor search cursors, build
 * geometry with GeometryUtils and write through insert cursors, and the cursor-built feature
 * classes first delete any class of that name. Raster methods read band 0 cell by cell into a
 * float grid indexed by column and row, and pass it to one private writer. The cursor loops size
 * the supplied progress bar by their item count and step it once per item.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Runs the geoprocessing tools the program needs on feature classes and gives back the
    /// results as opened datasets.
    /// </summary>
    public class FogGeoprocessor
    {
        /// <summary>
        /// Splits the multipart features of the class into one feature per part, written as a new
        /// class of that name into the workspace, and returns the new class.
        /// </summary>
        public IFeatureClass GetSinglepartFeaturesFormMulitpartFeatures(IFeatureClass featureClass, IWorkspace outputWorkspace,
                                                                        string outputName, IFogProgressBar progressBar)
        {
            // The tool writes to the workspace path joined with the name, e.g.
            // C:\data\work.gdb\parts, and the class is then opened from the workspace by that same
            // name.
            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                var tool = new MultipartToSinglepart
                {
                    in_features = featureClass,
                    out_feature_class = Path.Combine(outputWorkspace.PathName, outputName)
                };
                geoprocessor.Execute(tool, progressBar);
            }
            return GdbUtils.OpenFeatureClassFromWorkspace(outputWorkspace, outputName);
        }

        /// <summary>
        /// Buffers the features of the class by the distance into a new polygon class of that name
        /// in the workspace: one polygon per feature, or with <paramref name="dissolve"/> one
        /// polygon of them all.
        /// </summary>
        public IFeatureClass BufferFeatureClass(IFeatureClass featureClass, double distance, bool dissolve,
                                                IWorkspace outputWorkspace, string outputName, IFogProgressBar progressBar)
        {
            // A null filter selects every feature of the class.
            return BufferFeatureClass(featureClass, null, distance, dissolve, outputWorkspace, outputName, progressBar);
        }

        /// <summary>
        /// Buffers the features the filter finds, as <see cref="BufferFeatureClass(IFeatureClass,double,bool,IWorkspace,string,IFogProgressBar)"/>.
        /// </summary>
        public IFeatureClass BufferFeatureClass(IFeatureClass featureClass, IQueryFilter queryFilter, double distance, bool dissolve,
                                                IWorkspace outputWorkspace, string outputName, IFogProgressBar progressBar)
        {
            // Any class of that name is removed first so that creating the output does not clash
            // with an existing class.
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            // No field list is passed here, unlike CopyFeatureClass, so the attributes of the
            // source features are not carried into the buffers.
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, esriGeometryType.esriGeometryPolygon,
                                                     GdbUtils.GetSpatialReference(featureClass));
            // The count uses the same filter as the cursor, so the number of steps matches the
            // features read.
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(queryFilter));
            var buffers = new List<IGeometry>();
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    // Null or empty shapes give no buffer but still step the progress bar below,
                    // keeping the steps equal to the counted features.
                    IGeometry shape = feature.ShapeCopy;
                    if (!GeometryUtils.IsNullOrEmpty(shape))
                    {
                        IGeometry buffer = ((ITopologicalOperator)shape).Buffer(distance);
                        // A polygon that an inward buffer makes vanish gives no feature.
                        if (!buffer.IsEmpty)
                        {
                            buffers.Add(buffer);
                        }
                    }
                    progressBar.Step();
                }
            }
            // Dissolving folds the buffers pairwise, e.g. A, B and C become union(union(A, B), C),
            // and the list is replaced by that single geometry; with no buffers nothing is
            // dissolved and the class stays empty.
            if (dissolve && buffers.Count > 0)
            {
                IGeometry union = null;
                foreach (var buffer in buffers)
                {
                    union = GeometryUtils.GetUnion(union, buffer);
                }
                buffers = new List<IGeometry> { union };
            }
            // Geometries are written only after the read cursor is closed, one feature per list
            // entry: n buffers without dissolve, one with it.
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            {
                foreach (var buffer in buffers)
                {
                    IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
                    featureBuffer.Shape = buffer;
                    insertCursor.InsertFeature(featureBuffer);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the features the where clause finds (all without one) with their attributes into
        /// a new class of that name in the workspace.
        /// </summary>
        public IFeatureClass CopyFeatureClass(IFeatureClass featureClass, IWorkspace outputWorkspace, string outputName,
                                              IFogProgressBar progressBar, string whereClause = null)
        {
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            // Passing the input's fields gives the result the same schema, so the name-based
            // mapping below can pair source and target fields.
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, featureClass.ShapeType,
                                                     GdbUtils.GetSpatialReference(featureClass), featureClass.Fields);
            var copier = new RowValueCopier();
            copier.InitializeMappingByName((ITable)featureClass, (ITable)result);
            // A null where clause becomes an empty one, which selects all features; the same
            // filter drives the count and the cursor, so progress matches the features copied.
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause ?? string.Empty);
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(filter));
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, filter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
                    // Attribute values go through the name mapping, and the shape is set on its
                    // own afterwards from a copy of the source geometry.
                    copier.CopyValues(feature, featureBuffer);
                    featureBuffer.Shape = feature.ShapeCopy;
                    insertCursor.InsertFeature(featureBuffer);
                    progressBar.Step();
                }
            }
            return result;
        }

        /// <summary>
        /// Overlays the classes (Union tool, all attributes joined) into a new class of that name
        /// in the workspace.
        /// </summary>
        public IFeatureClass UnionFeatureClasses(IList<IFeatureClass> featureClasses, IWorkspace outputWorkspace, string outputName,
                                                 IFogProgressBar progressBar)
        {
            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                var layerNames = new List<string>();
                for (int i = 0; i < featureClasses.Count; i++)
                {
                    // Each class becomes an internal layer named by its position, e.g.
                    // union_source_0 and union_source_1, joined as "union_source_0 ;
                    // union_source_1" for the tool's input list.
                    string layerName = "union_source_" + i;
                    QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, featureClasses[i], layerName, null);
                    layerNames.Add(layerName);
                }
                var union = new Union
                {
                    join_attributes = "ALL",
                    in_features = string.Join(" ; ", layerNames),
                    out_feature_class = Path.Combine(outputWorkspace.PathName, outputName)
                };
                try
                {
                    geoprocessor.Execute(union, progressBar);
                }
                finally
                {
                    // The internal layers are removed in finally, so they are dropped even when
                    // the tool throws and the same names can be used again on a later call.
                    var utilities = (IGPUtilities2)new GPUtilitiesClass();
                    foreach (var layerName in layerNames)
                    {
                        utilities.RemoveInternalLayer(layerName);
                    }
                }
            }
            return GdbUtils.OpenFeatureClassFromWorkspace(outputWorkspace, outputName);
        }

        /// <summary>
        /// Checks the geometries of the class (Check Geometry tool) into a table of that name in
        /// the workspace; true when no problem was found.
        /// </summary>
        public bool CheckFeatureClassGeometry(IFeatureClass featureClass, IWorkspace outputWorkspace, string tableName,
                                              IFogProgressBar progressBar)
        {
            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                var tool = new CheckGeometry
                {
                    in_features = featureClass,
                    out_table = Path.Combine(outputWorkspace.PathName, tableName)
                };
                geoprocessor.Execute(tool, progressBar);
            }
            // The check writes one row per problem it finds, so an empty table means no problem
            // and gives true, while any row gives false.
            return GdbUtils.IsEmpty(GdbUtils.OpenTableFromWorkspace(outputWorkspace, tableName));
        }

        /// <summary>
        /// An in-memory layer of the class under that name, with the features the filter finds
        /// selected.
        /// </summary>
        public IFeatureLayer ConvertToInternalFeatureLayer(IFeatureClass featureClass, string layerName, IQueryFilter queryFilter)
        {
            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                return QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, featureClass, layerName, queryFilter);
            }
        }

        /// <summary>
        /// Adds an attribute index over the field.
        /// </summary>
        public void CreateAttributeIndex(IFeatureClass featureClass, string fieldName)
        {
            // The index is named by prefixing the field name, e.g. field CODE gives the index
            // Indx_CODE.
            GdbUtils.AddIndexToFeatureClass(featureClass, "Indx_" + fieldName, fieldName);
        }

        /// <summary>
        /// Integrates the features of the class in place: every vertex lying within the tolerance
        /// of a vertex met before (in this or an earlier feature) is moved onto it, so nearly
        /// coincident features come to share their vertices.
        /// </summary>
        public void IntegrateFeatureClass(IFeatureClass featureClass, double tolerance, IFogProgressBar progressBar)
        {
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(null));
            // Grid cells are as wide as the tolerance, so any point within tolerance of another
            // lies in the same or a neighbouring cell. A tolerance of zero or less uses cells of 1
            // to keep the division defined, and a tolerance of zero then matches only coincident
            // points.
            double cellSize = tolerance > 0 ? tolerance : 1;
            // The grid maps (column, row) to the kept vertices in that cell and spans all
            // features, so vertices snap across features as well as within one.
            var grid = new Dictionary<KeyValuePair<long, long>, List<IPoint>>();
            using (var cursor = FOGCursor.MakeUpdateCursor(featureClass, null))
            {
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = feature.ShapeCopy;
                    var points = shape as IPointCollection;
                    if (!GeometryUtils.IsNullOrEmpty(shape) && points != null)
                    {
                        bool changed = false;
                        for (int i = 0; i < points.PointCount; i++)
                        {
                            IPoint point = points.get_Point(i);
                            IPoint target = null;
                            // Example with tolerance 0.5: the point (10.2, 3.1) falls in column
                            // 20, row 6, so cells 19 to 21 by 5 to 7 are searched.
                            long column = (long)System.Math.Floor(point.X / cellSize), row = (long)System.Math.Floor(point.Y / cellSize);
                            // The loops stop at the first kept vertex within tolerance in scan
                            // order, which need not be the nearest one.
                            for (long c = column - 1; c <= column + 1 && target == null; c++)
                            {
                                for (long r = row - 1; r <= row + 1 && target == null; r++)
                                {
                                    List<IPoint> cell;
                                    if (!grid.TryGetValue(new KeyValuePair<long, long>(c, r), out cell))
                                    {
                                        continue;
                                    }
                                    foreach (IPoint other in cell)
                                    {
                                        double dx = other.X - point.X, dy = other.Y - point.Y;
                                        // Distances are compared squared, e.g. a kept vertex at
                                        // (10.6, 3.3) gives 0.4² + 0.2² = 0.2 ≤ 0.25, so the point
                                        // moves onto it.
                                        if (dx * dx + dy * dy <= tolerance * tolerance)
                                        {
                                            target = other;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Only unmatched vertices join the grid, so every later vertex snaps
                            // onto a first-seen vertex and never onto one that was itself moved.
                            if (target == null)
                            {
                                var key = new KeyValuePair<long, long>(column, row);
                                List<IPoint> cell;
                                if (!grid.TryGetValue(key, out cell))
                                {
                                    grid[key] = cell = new List<IPoint>();
                                }
                                cell.Add(point);
                            }
                            else if (target.X != point.X || target.Y != point.Y)
                            {
                                // A vertex already at the target's exact coordinates is left
                                // alone, so a feature only counts as changed when some vertex
                                // really moves.
                                point.X = target.X;
                                point.Y = target.Y;
                                // UpdatePoint writes the moved point back at its index in the
                                // shape's point collection.
                                points.UpdatePoint(i, point);
                                changed = true;
                            }
                        }
                        // Only changed features are written back, and the edited shape is assigned
                        // to the feature before UpdateCurrent stores the row.
                        if (changed)
                        {
                            feature.Shape = shape;
                            cursor.UpdateCurrent();
                        }
                    }
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Clips the features of the class to the features of the clip class into a new class of
        /// that name in the workspace, with the attributes of the input features; parts outside
        /// every clip feature are dropped.
        /// </summary>
        public IFeatureClass ClipFeatureClassToClipFeautureClass(IFeatureClass featureClass, IFeatureClass clipFeatureClass,
                                                                 IWorkspace outputWorkspace, string outputName, IFogProgressBar progressBar)
        {
            // The input's spatial reference is used both for projecting the clip geometry and for
            // the output class.
            ISpatialReference spatialReference = GdbUtils.GetSpatialReference(featureClass);
            IGeometry clipArea = null;
            using (var cursor = FOGCursor.MakeSearchCursor(clipFeatureClass, null, true))
            {
                foreach (var clipFeature in cursor.Features)
                {
                    // Each clip feature is projected into the input's reference and unioned into
                    // one clip area, so overlapping clip features do not duplicate output; with no
                    // clip features the area stays null and no feature is written.
                    clipArea = GeometryUtils.GetUnion(clipArea, GeometryUtils.CopyAndProject(clipFeature.ShapeCopy, spatialReference));
                }
            }
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, featureClass.ShapeType, spatialReference, featureClass.Fields);
            var copier = new RowValueCopier();
            copier.InitializeMappingByName((ITable)featureClass, (ITable)result);
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(null));
            // The intersection dimension follows the input: polygons keep areas, polylines keep
            // lines, and any other type, such as points, keeps points, so clipped shapes fit the
            // class's geometry type.
            var dimension = featureClass.ShapeType == esriGeometryType.esriGeometryPolygon
                ? esriGeometryDimension.esriGeometry2Dimension
                : featureClass.ShapeType == esriGeometryType.esriGeometryPolyline
                    ? esriGeometryDimension.esriGeometry1Dimension
                    : esriGeometryDimension.esriGeometry0Dimension;
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = feature.ShapeCopy;
                    // Empty shapes and shapes that miss the clip area give no feature, yet still
                    // step the progress bar.
                    if (clipArea != null && !GeometryUtils.IsNullOrEmpty(shape))
                    {
                        IGeometry clipped = ((ITopologicalOperator)shape).Intersect(clipArea, dimension);
                        if (!GeometryUtils.IsNullOrEmpty(clipped))
                        {
                            IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
                            copier.CopyValues(feature, featureBuffer);
                            featureBuffer.Shape = clipped;
                            insertCursor.InsertFeature(featureBuffer);
                        }
                    }
                    progressBar.Step();
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the target features with their attributes into a new class of that name in the
        /// workspace, adding the field of the join class that holds, for each target feature, the
        /// largest value of that field among the join features within the search radius (null
        /// when there is none).
        /// </summary>
        public IFeatureClass SpatialJoinFeatureClassesSearchingMaximum(IFeatureClass targetFeatureClass, IFeatureClass joinFeatureClass,
                                                                      double searchRadius, string fieldName, IWorkspace outputWorkspace,
                                                                      string outputName, IFogProgressBar progressBar)
        {
            // The join field is checked before anything is deleted or created, so a bad name
            // leaves an existing output class in place.
            int joinFieldIndex = joinFeatureClass.FindField(fieldName);
            if (joinFieldIndex < 0)
            {
                throw new System.ArgumentException("The join class has no field " + fieldName, nameof(fieldName));
            }
            ISpatialReference spatialReference = GdbUtils.GetSpatialReference(targetFeatureClass);
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, targetFeatureClass.ShapeType, spatialReference, targetFeatureClass.Fields);
            // The field is added only when the copied target schema lacks it; when the target
            // already has a field of that name, its copied value is overwritten by the maximum
            // below.
            if (result.FindField(fieldName) < 0)
            {
                GdbUtils.CreateAndAddField((ITable)result, fieldName, fieldName, joinFeatureClass.Fields.get_Field(joinFieldIndex).Type, 0, 0, true);
            }
            // The index is looked up again because the field either came with the copied schema or
            // was just added.
            int resultFieldIndex = result.FindField(fieldName);
            var copier = new RowValueCopier();
            copier.InitializeMappingByName((ITable)targetFeatureClass, (ITable)result);
            progressBar.Initialize(string.Empty, targetFeatureClass.FeatureCount(null));
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            using (var cursor = FOGCursor.MakeSearchCursor(targetFeatureClass, null, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
                    copier.CopyValues(feature, featureBuffer);
                    IGeometry shape = feature.ShapeCopy;
                    featureBuffer.Shape = shape;
                    // The maximum starts unset, so a feature with no join match is written as null
                    // rather than zero.
                    double? maximum = null;
                    if (!GeometryUtils.IsNullOrEmpty(shape))
                    {
                        // A radius of zero or less searches with the shape itself, so only join
                        // features meeting the shape count.
                        IGeometry searchArea = searchRadius > 0 ? ((ITopologicalOperator)shape).Buffer(searchRadius) : shape;
                        ISpatialFilter filter = GdbUtils.CreateSpatialFilter(searchArea, joinFeatureClass);
                        using (var joinCursor = FOGCursor.MakeSearchCursor(joinFeatureClass, filter, true))
                        {
                            foreach (var joinFeature in joinCursor.Features)
                            {
                                // Example: join values 3, null and 7 within reach give 7; null and
                                // DBNull values are skipped, and the others are read as doubles
                                // with invariant culture.
                                object value = joinFeature.get_Value(joinFieldIndex);
                                if (value != null && !(value is System.DBNull))
                                {
                                    double number = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                                    maximum = maximum.HasValue ? System.Math.Max(maximum.Value, number) : number;
                                }
                            }
                        }
                    }
                    featureBuffer.set_Value(resultFieldIndex, maximum.HasValue ? (object)maximum.Value : System.DBNull.Value);
                    insertCursor.InsertFeature(featureBuffer);
                    progressBar.Step();
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the table to the layer (Add Join): the layer shows the table's fields for the rows
        /// whose key matches the layer's key.
        /// </summary>
        public void AddJoinToTable(IFeatureLayer featureLayer, string layerKeyField, ITable table, string tableKeyField, esriJoinType joinType)
        {
            // The relationship is built in memory with the table as origin and the layer's class
            // as destination, and it is named after the table's dataset, which is the name
            // RemoveJoinFromTable compares.
            IMemoryRelationshipClassFactory factory = new MemoryRelationshipClassFactoryClass();
            IRelationshipClass relationshipClass = factory.Open(((IDataset)table).Name, (IObjectClass)table, tableKeyField,
                                                                (IObjectClass)featureLayer.FeatureClass, layerKeyField,
                                                                "forward", "backward", esriRelCardinality.esriRelCardinalityOneToOne);
            ((IDisplayRelationshipClass)featureLayer).DisplayRelationshipClass(relationshipClass, joinType);
        }

        /// <summary>
        /// Removes the join of the table of that name from the layer (Remove Join); a layer without
        /// such a join stays as it is.
        /// </summary>
        public void RemoveJoinFromTable(IFeatureLayer featureLayer, string joinTableName)
        {
            var displayRelationshipClass = (IDisplayRelationshipClass)featureLayer;
            IRelationshipClass relationshipClass = displayRelationshipClass.RelationshipClass;
            // Only the layer's current relationship is checked, and it is removed when its origin
            // dataset name matches, ignoring case, e.g. "Lookup" matches "LOOKUP".
            var joinedTable = relationshipClass == null ? null : relationshipClass.OriginClass as IDataset;
            if (joinedTable != null && string.Equals(joinedTable.Name, joinTableName, System.StringComparison.OrdinalIgnoreCase))
            {
                displayRelationshipClass.DisplayRelationshipClass(null, esriJoinType.esriLeftOuterJoin);
            }
        }

        #region Rasters

        /// <summary>
        /// Clips the raster to the features of the clip class into a new raster of that name in
        /// the raster workspace: the result covers the part of the raster under the features, and
        /// cells whose centre lies in no clip feature get no data.
        /// </summary>
        public IRasterDataset ClipRaster(IRasterDataset rasterDataset, IWorkspace outputWorkspace, string outputName,
                                         IFeatureClass clipFeatureClass, IFogProgressBar progressBar)
        {
            // A full raster of the dataset gives pixel reads as well as the extent, cell size and
            // no-data value used below.
            var raster = (IRaster2)((IRasterDataset2)rasterDataset).CreateFullRaster();
            var props = (IRasterProps)raster;
            IGeometry clipArea = null;
            using (var cursor = FOGCursor.MakeSearchCursor(clipFeatureClass, null, true))
            {
                foreach (var clipFeature in cursor.Features)
                {
                    // Clip features are projected into the raster's spatial reference before the
                    // union, so the containment test below compares coordinates of one system.
                    clipArea = GeometryUtils.GetUnion(clipArea, GeometryUtils.CopyAndProject(clipFeature.ShapeCopy, props.SpatialReference));
                }
            }
            IEnvelope extent = props.Extent;
            double cellSize = props.MeanCellSize().X;
            // The window starts as the whole raster and stays so when there is no usable clip
            // area.
            int firstColumn = 0, firstRow = 0, lastColumn = props.Width - 1, lastRow = props.Height - 1;
            if (!GeometryUtils.IsNullOrEmpty(clipArea))
            {
                IEnvelope clipExtent = clipArea.Envelope;
                // Example: a 10 by 10 raster from x 0 to top y 100 with cells of 10 and a clip
                // extent x 23..57, y 41..78 gives columns floor(2.3) = 2 to ceil(5.7) − 1 = 5 and
                // rows floor(2.2) = 2 to ceil(5.9) − 1 = 5, a 4 by 4 window; rows count down from
                // the top.
                firstColumn = System.Math.Max(firstColumn, (int)System.Math.Floor((clipExtent.XMin - extent.XMin) / cellSize));
                lastColumn = System.Math.Min(lastColumn, (int)System.Math.Ceiling((clipExtent.XMax - extent.XMin) / cellSize) - 1);
                firstRow = System.Math.Max(firstRow, (int)System.Math.Floor((extent.YMax - clipExtent.YMax) / cellSize));
                lastRow = System.Math.Min(lastRow, (int)System.Math.Ceiling((extent.YMax - clipExtent.YMin) / cellSize) - 1);
            }
            // A clip extent outside the raster puts last before first, which clamps to a grid of
            // zero size.
            int width = System.Math.Max(0, lastColumn - firstColumn + 1), height = System.Math.Max(0, lastRow - firstRow + 1);
            // A raster without a no-data value falls back to -9999, which also marks cells outside
            // the clip area and cells whose read gives null.
            float noData = System.Convert.ToSingle(props.NoDataValue ?? -9999f, System.Globalization.CultureInfo.InvariantCulture);
            var values = new float[width, height];
            var relation = clipArea as IRelationalOperator;
            progressBar.Initialize(string.Empty, height);
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    double x, y;
                    raster.PixelToMap(firstColumn + column, firstRow + row, out x, out y);
                    object value = raster.GetPixelValue(0, firstColumn + column, firstRow + row);
                    // Each cell is tested by the map point PixelToMap gives for it; a null
                    // relation means there is no clip geometry, and every cell is kept.
                    bool inside = relation == null || relation.Contains(GeometryUtils.CreatePointAsIs(x, y, props.SpatialReference));
                    values[column, row] = inside && value != null ? System.Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture) : noData;
                }
                progressBar.Step();
            }
            // The lower left corner comes from the window: in the example above x = 0 + 2 × 10 =
            // 20 and y = 100 − (2 + 4) × 10 = 40.
            return WriteRaster(outputWorkspace, outputName, extent.XMin + firstColumn * cellSize, extent.YMax - (firstRow + height) * cellSize,
                               cellSize, props.SpatialReference, values, noData);
        }

        /// <summary>
        /// Copies the raster into a new raster of that name in the raster workspace.
        /// </summary>
        public IRasterDataset CopyRaster(IRasterDataset rasterDataset, IWorkspace outputWorkspace, string outputName, IFogProgressBar progressBar)
        {
            var raster = (IRaster2)((IRasterDataset2)rasterDataset).CreateFullRaster();
            var props = (IRasterProps)raster;
            float noData = System.Convert.ToSingle(props.NoDataValue ?? -9999f, System.Globalization.CultureInfo.InvariantCulture);
            // The grid is indexed [column, row] as WriteRaster expects; every cell of band 0 is
            // copied, and null reads are stored as no data.
            var values = new float[props.Width, props.Height];
            progressBar.Initialize(string.Empty, props.Height);
            for (int row = 0; row < props.Height; row++)
            {
                for (int column = 0; column < props.Width; column++)
                {
                    object value = raster.GetPixelValue(0, column, row);
                    values[column, row] = value != null ? System.Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture) : noData;
                }
                progressBar.Step();
            }
            IEnvelope extent = props.Extent;
            // The copy keeps the source extent's lower left corner; only the x cell size is
            // passed, so both axes of the new raster use it.
            return WriteRaster(outputWorkspace, outputName, extent.XMin, extent.YMin, props.MeanCellSize().X, props.SpatialReference, values, noData);
        }

        /// <summary>
        /// Turns the raster into polygons (Raster To Polygon): one feature per connected area of
        /// cells of one value, the value rounded to a whole number in the field "gridcode"; cells
        /// without data give none. With <paramref name="simplify"/> the outlines are simplified.
        /// </summary>
        public IFeatureClass RasterToPolygonFeatureClass(IRasterDataset rasterDataset, IWorkspace outputWorkspace, string outputName,
                                                         bool simplify, IFogProgressBar progressBar)
        {
            var raster = (IRaster2)((IRasterDataset2)rasterDataset).CreateFullRaster();
            var props = (IRasterProps)raster;
            // Half a cell builds each cell square around its centre and also serves as the
            // simplify tolerance.
            double half = props.MeanCellSize().X / 2;
            // Cells are grouped by whole-number value, and the sorted dictionary makes the
            // features come out in ascending value order.
            var cellsByValue = new SortedDictionary<int, IGeometryCollection>();
            progressBar.Initialize(string.Empty, props.Height);
            for (int row = 0; row < props.Height; row++)
            {
                for (int column = 0; column < props.Width; column++)
                {
                    object value = raster.GetPixelValue(0, column, row);
                    // A null pixel read gives no square, so such cells are covered by no polygon.
                    if (value == null)
                    {
                        continue;
                    }
                    // For a floating value Convert.ToInt32 rounds to nearest with ties to even,
                    // e.g. 2.5 gives 2 and 3.5 gives 4, so cells of close values can share a code.
                    int code = System.Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
                    IGeometryCollection cells;
                    if (!cellsByValue.TryGetValue(code, out cells))
                    {
                        cellsByValue[code] = cells = new GeometryBagClass();
                    }
                    double x, y;
                    raster.PixelToMap(column, row, out x, out y);
                    var cell = new EnvelopeClass();
                    // The square runs half a cell each way from the centre that PixelToMap
                    // returns, e.g. centre (15, 95) with cells of 10 gives 10..20 by 90..100.
                    cell.PutCoords(x - half, y - half, x + half, y + half);
                    cell.SpatialReference = props.SpatialReference;
                    cells.AddGeometry(GeometryUtils.CreateRectanglePolygon(cell), ref GeometryUtils.Missing, ref GeometryUtils.Missing);
                }
                progressBar.Step();
            }
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, esriGeometryType.esriGeometryPolygon, props.SpatialReference);
            // The index of the new field is kept for writing each feature's code.
            int codeIndex = GdbUtils.CreateAndAddField((ITable)result, "gridcode", "gridcode", esriFieldType.esriFieldTypeInteger, 0, 0, true);
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            {
                foreach (var pair in cellsByValue)
                {
                    // ConstructUnion over one value's bag merges the squares along their shared
                    // edges into one polygon.
                    IPolygon union = new PolygonClass();
                    union.SpatialReference = props.SpatialReference;
                    ((ITopologicalOperator)union).ConstructUnion((IEnumGeometry)pair.Value);
                    // That union can hold several separate areas; exploding it into single-part
                    // polygons gives one feature per connected area.
                    foreach (IPolygon part in GeometryUtils.ExplodePolygonToSinglePartPolygons((IPolygon4)union))
                    {
                        if (simplify)
                        {
                            ((IPolycurve)part).Generalize(half);
                        }
                        IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
                        featureBuffer.Shape = part;
                        featureBuffer.set_Value(codeIndex, pair.Key);
                        insertCursor.InsertFeature(featureBuffer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Turns the features of the class at the path (a geodatabase or folder path and the class
        /// name) into a raster of that name in the raster workspace (Feature To Raster): each cell
        /// takes the field value of the feature its centre lies in; cells in no feature get no data.
        /// </summary>
        public IRasterDataset FeatureClassToRaster(string inputFeatureClassPath, IRasterWorkspaceEx rasterWorkspace, string outputName,
                                                   string fieldName, double cellSize, IFogProgressBar progressBar)
        {
            // The path is split into workspace folder and class name, e.g. C:\data\in.gdb\zones
            // opens the class zones from C:\data\in.gdb.
            IWorkspace inputWorkspace = GdbUtils.OpenWorkspaceFromFile(Path.GetDirectoryName(inputFeatureClassPath));
            IFeatureClass featureClass = GdbUtils.OpenFeatureClassFromWorkspace(inputWorkspace, Path.GetFileName(inputFeatureClassPath));
            int fieldIndex = featureClass.FindField(fieldName);
            ISpatialReference spatialReference = GdbUtils.GetSpatialReference(featureClass);
            IEnvelope extent = ((IGeoDataset)featureClass).Extent;
            // Grid sizes round up so the cells cover the whole extent, at least one each way; e.g.
            // a width of 10.5 with cells of 2 gives 6 columns spanning 12.
            int width = System.Math.Max(1, (int)System.Math.Ceiling(extent.Width / cellSize));
            int height = System.Math.Max(1, (int)System.Math.Ceiling(extent.Height / cellSize));
            // Every cell starts as no data so that cells no feature covers stay empty.
            const float noData = -9999f;
            var values = new float[width, height];
            for (int column = 0; column < width; column++)
            {
                for (int row = 0; row < height; row++)
                {
                    values[column, row] = noData;
                }
            }
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(null));
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = feature.ShapeCopy;
                    object value = feature.get_Value(fieldIndex);
                    // Features without a shape or a value leave their cells untouched, and where
                    // features overlap a later one overwrites cells set by an earlier one.
                    if (!GeometryUtils.IsNullOrEmpty(shape) && value != null && !(value is System.DBNull))
                    {
                        float number = System.Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
                        IEnvelope envelope = shape.Envelope;
                        // Rows count down from the top of the rounded-up grid, YMin + height ×
                        // cellSize, not from the extent's YMax, so they line up with the lower
                        // left origin passed to WriteRaster; e.g. YMin 0, 2 rows and cells of 2
                        // put the top at 4.
                        int firstColumn = System.Math.Max(0, (int)System.Math.Floor((envelope.XMin - extent.XMin) / cellSize));
                        int lastColumn = System.Math.Min(width - 1, (int)System.Math.Floor((envelope.XMax - extent.XMin) / cellSize));
                        int firstRow = System.Math.Max(0, (int)System.Math.Floor((extent.YMin + height * cellSize - envelope.YMax) / cellSize));
                        int lastRow = System.Math.Min(height - 1, (int)System.Math.Floor((extent.YMin + height * cellSize - envelope.YMin) / cellSize));
                        var relation = (IRelationalOperator)shape;
                        for (int column = firstColumn; column <= lastColumn; column++)
                        {
                            for (int row = firstRow; row <= lastRow; row++)
                            {
                                // Cell centres: column 0 sits half a cell right of XMin and row 0
                                // half a cell below the grid top.
                                double x = extent.XMin + (column + 0.5) * cellSize;
                                double y = extent.YMin + (height - row - 0.5) * cellSize;
                                // A point's envelope spans only the cell it falls in, so that cell
                                // is set directly; other shapes set only cells whose centre they
                                // contain.
                                if (shape is IPoint || relation.Contains(GeometryUtils.CreatePointAsIs(x, y, spatialReference)))
                                {
                                    values[column, row] = number;
                                }
                            }
                        }
                    }
                    progressBar.Step();
                }
            }
            return WriteRaster((IWorkspace)rasterWorkspace, outputName, extent.XMin, extent.YMin, cellSize, spatialReference, values, noData);
        }

        /// <summary>
        /// Writes the cells (column, row; row 0 at the top) as a new one-band raster of that name
        /// in the raster workspace, its lower left corner at the given point.
        /// </summary>
        private static IRasterDataset WriteRaster(IWorkspace workspace, string name, double xMin, double yMin, double cellSize,
                                                  ISpatialReference spatialReference, float[,] values, float noData)
        {
            IPoint origin = GeometryUtils.CreatePointAsIs(xMin, yMin, spatialReference);
            // The dataset is created as a single-band float GRID with square cells, its size taken
            // from the array with dimension 0 as columns and dimension 1 as rows.
            IRasterDataset dataset = ((IRasterWorkspace2)workspace).CreateRasterDataset(
                name, "GRID", origin, values.GetLength(0), values.GetLength(1), cellSize, cellSize, 1,
                rstPixelType.PT_FLOAT, spatialReference, true);
            // The no-data value is set on the raster before writing, so cells holding it mark
            // empty cells.
            IRaster raster = ((IRasterDataset2)dataset).CreateFullRaster();
            ((IRasterProps)raster).NoDataValue = noData;
            IPnt size = new PntClass();
            size.SetCoords(values.GetLength(0), values.GetLength(1));
            // The whole grid goes into one pixel block sized columns by rows like the array,
            // written at the top left corner and then refreshed.
            var block = (IPixelBlock3)raster.CreatePixelBlock(size);
            block.set_PixelData(0, values);
            IPnt topLeft = new PntClass();
            topLeft.SetCoords(0, 0);
            ((IRasterEdit)raster).Write(topLeft, block);
            ((IRasterEdit)raster).Refresh();
            return dataset;
        }

        #endregion
    }
}
