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
    }
}
