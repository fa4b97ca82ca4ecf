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
            return BufferFeatureClass(featureClass, null, distance, dissolve, outputWorkspace, outputName, progressBar);
        }

        /// <summary>
        /// Buffers the features the filter finds, as <see cref="BufferFeatureClass(IFeatureClass,double,bool,IWorkspace,string,IFogProgressBar)"/>.
        /// </summary>
        public IFeatureClass BufferFeatureClass(IFeatureClass featureClass, IQueryFilter queryFilter, double distance, bool dissolve,
                                                IWorkspace outputWorkspace, string outputName, IFogProgressBar progressBar)
        {
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, esriGeometryType.esriGeometryPolygon,
                                                     GdbUtils.GetSpatialReference(featureClass));
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(queryFilter));
            var buffers = new List<IGeometry>();
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = feature.ShapeCopy;
                    if (!GeometryUtils.IsNullOrEmpty(shape))
                    {
                        buffers.Add(((ITopologicalOperator)shape).Buffer(distance));
                    }
                    progressBar.Step();
                }
            }
            if (dissolve && buffers.Count > 0)
            {
                IGeometry union = null;
                foreach (var buffer in buffers)
                {
                    union = GeometryUtils.GetUnion(union, buffer);
                }
                buffers = new List<IGeometry> { union };
            }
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
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, featureClass.ShapeType,
                                                     GdbUtils.GetSpatialReference(featureClass), featureClass.Fields);
            var copier = new RowValueCopier();
            copier.InitializeMappingByName((ITable)featureClass, (ITable)result);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause ?? string.Empty);
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(filter));
            using (var insertCursor = FOGCursor.MakeInsertCursor(result))
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, filter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IFeatureBuffer featureBuffer = result.CreateFeatureBuffer();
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
            double cellSize = tolerance > 0 ? tolerance : 1;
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
                            long column = (long)System.Math.Floor(point.X / cellSize), row = (long)System.Math.Floor(point.Y / cellSize);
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
                                        if (dx * dx + dy * dy <= tolerance * tolerance)
                                        {
                                            target = other;
                                            break;
                                        }
                                    }
                                }
                            }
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
                                point.X = target.X;
                                point.Y = target.Y;
                                points.UpdatePoint(i, point);
                                changed = true;
                            }
                        }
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
            ISpatialReference spatialReference = GdbUtils.GetSpatialReference(featureClass);
            IGeometry clipArea = null;
            using (var cursor = FOGCursor.MakeSearchCursor(clipFeatureClass, null, true))
            {
                foreach (var clipFeature in cursor.Features)
                {
                    clipArea = GeometryUtils.GetUnion(clipArea, GeometryUtils.CopyAndProject(clipFeature.ShapeCopy, spatialReference));
                }
            }
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, featureClass.ShapeType, spatialReference, featureClass.Fields);
            var copier = new RowValueCopier();
            copier.InitializeMappingByName((ITable)featureClass, (ITable)result);
            progressBar.Initialize(string.Empty, featureClass.FeatureCount(null));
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
            int joinFieldIndex = joinFeatureClass.FindField(fieldName);
            if (joinFieldIndex < 0)
            {
                throw new System.ArgumentException("The join class has no field " + fieldName, nameof(fieldName));
            }
            ISpatialReference spatialReference = GdbUtils.GetSpatialReference(targetFeatureClass);
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, outputName);
            var result = GdbUtils.CreateFeatureClass(outputWorkspace, outputName, targetFeatureClass.ShapeType, spatialReference, targetFeatureClass.Fields);
            if (result.FindField(fieldName) < 0)
            {
                GdbUtils.CreateAndAddField((ITable)result, fieldName, fieldName, joinFeatureClass.Fields.get_Field(joinFieldIndex).Type, 0, 0, true);
            }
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
                    double? maximum = null;
                    if (!GeometryUtils.IsNullOrEmpty(shape))
                    {
                        IGeometry searchArea = searchRadius > 0 ? ((ITopologicalOperator)shape).Buffer(searchRadius) : shape;
                        ISpatialFilter filter = GdbUtils.CreateSpatialFilter(searchArea, joinFeatureClass);
                        using (var joinCursor = FOGCursor.MakeSearchCursor(joinFeatureClass, filter, true))
                        {
                            foreach (var joinFeature in joinCursor.Features)
                            {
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
            var joinedTable = relationshipClass == null ? null : relationshipClass.OriginClass as IDataset;
            if (joinedTable != null && string.Equals(joinedTable.Name, joinTableName, System.StringComparison.OrdinalIgnoreCase))
            {
                displayRelationshipClass.DisplayRelationshipClass(null, esriJoinType.esriLeftOuterJoin);
            }
        }
    }
}
