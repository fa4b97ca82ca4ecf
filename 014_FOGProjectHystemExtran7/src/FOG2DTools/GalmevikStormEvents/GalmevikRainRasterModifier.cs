/*
 * Replaces rain values in sets of twelve timestep rasters. For each chosen scenario, every cell
 * whose centre lies inside a polygon gets the value read at that polygon's reference point.
 * ModifyRainRaster first reads its settings from a dialog. It then builds one map from cell to
 * reference point name, using the first raster of the first scenario. Per scenario it reads the
 * point series, writes twelve GeoTIFFs and adds one polygon feature class of changed areas. The
 * cell map, the input workspace and the vector spatial reference are fields that must be set
 * before the per-scenario helpers run, because those helpers read them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// Keeps the dialog settings in fields so the helpers can share them; each ModifyRainRaster
    /// call overwrites them.
    /// </summary>
    public class GalmevikRainRasterModifier
    {
        private readonly IFogStructure m_structure;
        private EScenario[] m_scenarios;
        private String m_inputDirectoryPath;
        private String m_outputDirectoryPath;
        private String m_outputGeodatabaseName;
        private String m_polygonLayerReferencePointField;
        private String m_referencePointLayerIdField;
        private IFeatureLayer m_polygonLayer;
        private IFeatureLayer m_referencePointLayer;
        /// <summary>
        /// Keys are cell ids, computed as row * column count + column in the grid of the first
        /// scenario's first raster. Values are the reference point names stored on the polygons.
        /// </summary>
        private Dictionary<int, string> m_referencePointNameByRasterCellId;
        /// <summary>
        /// Taken from the polygon layer; GetInputRaster compares each raster's factory code against
        /// it.
        /// </summary>
        private ISpatialReference m_vectorSpatialReference;
        private IRasterWorkspace m_inputRasterWorkspace;

        public GalmevikRainRasterModifier(IFogStructure structure)
        {
            m_structure = structure;
        }

        public void ModifyRainRaster()
        {
            using (var dialog = new ModifyRainRasterDialog(m_structure))
            {
                // On cancel nothing is read or written and the fields keep their previous values.
                if (dialog.ShowDialog(m_structure.Project.OwnerHWnd) != DialogResult.OK)
                    return;

                m_scenarios = dialog.Scenarios;
                m_inputDirectoryPath = dialog.InputDirectoryPath;
                m_outputDirectoryPath = dialog.OutputDirectoryPath;
                m_outputGeodatabaseName = dialog.OutputDirectoryName;
                m_polygonLayerReferencePointField = dialog.PolygonLayerReferencePointField;
                m_referencePointLayerIdField = dialog.ReferencePointLayerNameField;
                m_polygonLayer = dialog.PolygonLayer;
                m_referencePointLayer = dialog.ReferencePointLayer;
            }

            var outputDirectoryPath = Path.Combine(m_outputDirectoryPath, m_outputGeodatabaseName);
            // Only the factory codes of the two layers are compared, not their full definitions.
            if (((IGeoDataset)m_polygonLayer.FeatureClass).SpatialReference.FactoryCode != ((IGeoDataset)m_referencePointLayer.FeatureClass).SpatialReference.FactoryCode)
            {
                throw new FogValidationException(Resources.SPATIAL_REFERENCES_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MATCH);
            }

            // Must be set before the first GetInputRaster call at the next step, which checks
            // every raster against it.
            m_vectorSpatialReference = ((IGeoDataset)m_polygonLayer.FeatureClass).SpatialReference;
            // One step for the cell map, then 14 per scenario: one for reading the series, twelve
            // timesteps and one feature class. With 2 scenarios this is 1 + 2 * 14 = 29 steps.
            var stepCount = 1 + m_scenarios.Length * 14;
            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                progressBar.Initialize(Resources.ADAPT_OAK_SCENARIOS, stepCount);
                // Opened before the cell map is built, because GetInputRaster opens its datasets
                // from this field.
                m_inputRasterWorkspace = GdbUtils.OpenRasterWorkspace(m_inputDirectoryPath,false);
                // Built once from m_scenarios[0] at timestep 0 and reused for every scenario and
                // timestep. An empty scenario array makes this index throw.
                m_referencePointNameByRasterCellId = GetReferencePointIdByRasterCellId();
                progressBar.Step();
                // The output name becomes a subfolder of the output directory. The rasters go into
                // it directly, and the changed areas go into GeaenderteBereiche.gdb inside it.
                FileSystemContext.Default.CreateDirectory(outputDirectoryPath);
                var rasterWorkspace = (IRasterWorkspace2 )GdbUtils.OpenRasterWorkspace(outputDirectoryPath, true);
                IWorkspace geaendertBereichWorkspace =
                    GdbUtils.CreateWorkspace(Path.Combine(outputDirectoryPath, "GeaenderteBereiche.gdb"));

                foreach (var scenario in m_scenarios)
                {
                    // Read once per scenario and shared by all twelve raster writes and by the
                    // feature class.
                    var rainSerieByReferencePointName = GetRainSeriesForReferencePoints(scenario);
                    progressBar.Step();
                    for (int iTimestep = 0; iTimestep < 12; iTimestep++)
                    {
                        WriteTimestepToOutputRaster(scenario, iTimestep,rasterWorkspace, rainSerieByReferencePointName);
                        progressBar.Step();
                    }

                    WriteModifiedAreasFeatureClass(scenario, geaendertBereichWorkspace, rainSerieByReferencePointName);
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Samples each reference point in each of the 12 timestep rasters. A point maps to column
        /// floor((x - xmin) / cellSize) and row floor((ymax - y) / cellHeight). For example, with
        /// xmin 1000, cell size 10 and x 1035 the column is 3; with ymax 2000, cell height 10 and y
        /// 1981 the row is 1. Series are created only while reading timestep 0, so the point set is
        /// fixed by that pass.
        /// </summary>
        private Dictionary<string, int[]> GetRainSeriesForReferencePoints(EScenario scenario)
        {
            var rainSerieByReferencePointName = new Dictionary<string, int[]>();
            for (int iTimestep = 0; iTimestep < 12; iTimestep++)
            {
                var inputRaster = GetInputRaster(scenario, iTimestep);
                var inputRasterProps = (IRasterProps)inputRaster;
                var xmin = inputRasterProps.Extent.XMin;
                // Cell size is derived from extent width divided by column count; height is
                // derived the same way from rows.
                var cellSize = inputRasterProps.Extent.Width / inputRasterProps.Width;
                var ymax = inputRasterProps.Extent.YMax;
                var cellHeight = inputRasterProps.Extent.Height / inputRasterProps.Height;
                var rasterValues = new RasterReader().ReadRaster(inputRaster);

                var featureClass = m_referencePointLayer.FeatureClass;
                var pointIdField = featureClass.FindField(m_referencePointLayerIdField);
                using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
                {
                    foreach (var feature in cursor.Features)
                    {
                        var pointName = (string) feature.Value[pointIdField];
                        var point = feature.Shape as IPoint;
                        var x = point.X;
                        var y = point.Y;
                        var iRaster = (int) Math.Floor((x - xmin)/cellSize);
                        var jRaster = (int) Math.Floor((ymax - y)/cellHeight);
                        int waterDepth;
                        // A name seen twice in the point layer aborts the whole run here, before
                        // any output raster is written.
                        if (iTimestep == 0)
                        {
                            if (rainSerieByReferencePointName.ContainsKey(pointName))
                            {
                                throw new FogValidationException(string.Format(Resources.DUPLIATE_ID_IN_REFERENCE_POINT_LAYER_TEMPLATE, pointName));
                            }

                            rainSerieByReferencePointName[pointName] = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                rainSerieByReferencePointName[pointName][i] = 0;
                            }
                        }

                        // A point outside the grid keeps 0 for this timestep instead of failing.
                        if (iRaster >= 0 && iRaster < inputRasterProps.Width && jRaster >= 0 &&
                            jRaster < inputRasterProps.Height)
                        {
                            // The reader's array is indexed [column, row], matching iRaster and
                            // jRaster.
                            waterDepth = rasterValues[iRaster, jRaster];
                            rainSerieByReferencePointName[pointName][iTimestep] = waterDepth;
                        }
                    }
                }
            }

            return rainSerieByReferencePointName;
        }

        /// <summary>
        /// Assigns raster cells to polygons by testing whether the polygon contains the cell
        /// centre. Polygons with a null or empty reference name are ignored. Only the cell range
        /// covered by the polygon's envelope is scanned, clamped to the grid. A cell claimed by two
        /// polygons throws, so each cell maps to at most one name.
        /// </summary>
        private Dictionary<int, string> GetReferencePointIdByRasterCellId()
        {
            var referencePointIdByRasterCellId = new Dictionary<int, string>();
            var inputRasterProps = (IRasterProps)GetInputRaster(m_scenarios[0], 0);
            var xmin = inputRasterProps.Extent.XMin;
            var cellWidth = inputRasterProps.Extent.Width / inputRasterProps.Width;
            var ymax = inputRasterProps.Extent.YMax;
            var cellHeight = inputRasterProps.Extent.Height / inputRasterProps.Height;
            var nColumns = inputRasterProps.Width;

            var featureClass = m_polygonLayer.FeatureClass;
            var polygonPointIdField = featureClass.Fields.FindField(m_polygonLayerReferencePointField);
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                foreach (var feature in cursor.Features)
                {
                    var pointName = feature.Value[polygonPointIdField] as string;

                    if (!string.IsNullOrEmpty(pointName))
                    {
                        var geometry = feature.Shape;
                        var envelope = feature.Extent;
                        // The int cast truncates toward zero, so an envelope left of the grid
                        // gives a negative or zero start, which is clamped to 0. End indices are
                        // clamped to the last column and row.
                        var iRasterStart = Math.Max((int)((envelope.XMin - xmin) / cellWidth), 0);
                        var iRasterEnd = (int)((envelope.XMax - xmin) / cellWidth);
                        iRasterEnd = Math.Min(iRasterEnd, inputRasterProps.Width - 1);
                        var jRasterStart = (int)((ymax - envelope.YMax) / cellHeight);
                        jRasterStart = Math.Max(jRasterStart, 0);
                        var jRasterEnd = (int)((ymax - envelope.YMin) / cellHeight);
                        jRasterEnd = Math.Min(jRasterEnd,inputRasterProps.Height - 1);
                        var op = (IRelationalOperator) geometry;
                        var p = GeometryUtils.CreatePoint(0, 0);
                        for (int iRaster = iRasterStart; iRaster <= iRasterEnd; iRaster++)
                        {
                            for (int jRaster = jRasterStart; jRaster <= jRasterEnd; jRaster++)
                            {
                                // Cell centre: with xmin 1000, cell width 10 and column 2, x =
                                // 1000 + 20 + 5 = 1025. In y the row counts down from ymax.
                                var xRaster = xmin + iRaster * cellWidth + 0.5 * cellWidth;
                                var yRaster = ymax - jRaster * cellHeight - 0.5 * cellHeight;
                                p.PutCoords(xRaster, yRaster);
                                if (op.Contains(p))
                                {
                                    // Same id formula as the lookup in
                                    // WriteTimestepToOutputRaster. For example, with 100 columns,
                                    // row 3 and column 7 give 307.
                                    var rasterCellId = jRaster * nColumns + iRaster;
                                    if (referencePointIdByRasterCellId.ContainsKey(rasterCellId))
                                    {
                                        throw new FogValidationException(Resources.POLYON_FEATURES_INTERSECT_EACH_OTHER);
                                    }

                                    referencePointIdByRasterCellId[rasterCellId] = pointName;
                                }
                            }
                        }
                    }            
                }
            }

            return referencePointIdByRasterCellId;
        }

        /// <summary>
        /// Copies one input raster into an integer grid and turns input no-data into -128, the
        /// value passed to CreateRaster as the last argument. It then overwrites every mapped cell
        /// with its reference point's value for this timestep. A cell whose polygon names a point
        /// missing from the series keeps its input value. Timestep 0 is written as prefix_05.tif
        /// and timestep 11 as prefix_60.tif.
        /// </summary>
        private void WriteTimestepToOutputRaster(EScenario scenario, int iTimestep,
            IRasterWorkspace2 rasterWorkspace, Dictionary<string, int[]> rainSerieByReferencePointName)
        {
            var inputRaster = GetInputRaster(scenario, iTimestep);
            // The output prefix comes from GalmevikConstants, while GetInputRaster takes the input
            // prefix from FlexibleRasterPrefixProvider, so input and output names can differ.
            var oakPrefix = GalmevikConstants.PrefixByScenario[scenario];
            var rainMinutes = (iTimestep + 1)*5;
            var fileName = String.Format("{0}_{1:D2}.tif", oakPrefix, rainMinutes);
            var rr = new RasterReader();
            var rasterValues = rr.ReadRaster(inputRaster);
            var outputRasterProps = (IRasterProps) inputRaster;
            var outputRasterValues = new int[outputRasterProps.Width,outputRasterProps.Height];
            var nColumns = outputRasterProps.Width;
            var noDataValue = NoDataHelper.GetNoDataValue(outputRasterProps);
            for (int iRaster = 0; iRaster < outputRasterProps.Width; iRaster++)
            {
                for (int jRaster = 0; jRaster < outputRasterProps.Height; jRaster++)
                {
                    var value = rasterValues[iRaster, jRaster];
                    if (value == noDataValue)
                    {
                        value = -128;
                    }
                    outputRasterValues[iRaster, jRaster] = value;

                    var rasterCellId = jRaster*nColumns + iRaster;
                    if (m_referencePointNameByRasterCellId.ContainsKey(rasterCellId))
                    {
                        var pointName = m_referencePointNameByRasterCellId[rasterCellId];
                        if (rainSerieByReferencePointName.ContainsKey(pointName))
                        {
                            outputRasterValues[iRaster, jRaster] = rainSerieByReferencePointName[pointName][iTimestep];
                        }
                    }
                }
            }

            // The input raster's spatial reference and extent are reused, so the output grid lines
            // up with the input and with the cell ids.
            var rw = new RasterWriter(outputRasterProps.SpatialReference);
            rw.CreateRaster(rasterWorkspace, fileName,outputRasterProps.Extent,outputRasterValues, -128);
        }

        /// <summary>
        /// Builds the expected file name, replaces it with an existing file name that matches
        /// regardless of case, opens the dataset and checks its spatial reference. The raster is
        /// obtained through a RasterLayerClass. If no file matches, the built name is tried
        /// unchanged.
        /// </summary>
        private IRaster GetInputRaster(EScenario scenario, int iTimestep)
        {
            var prefix = FlexibleRasterPrefixProvider.GetRasterPrefix(scenario, m_inputDirectoryPath);
            var rainMinutes = (iTimestep + 1) * 5;
            var fileName = String.Format("{0}_{1:D2}.tif", prefix, rainMinutes);
            IRaster rasterDataset = null;
            try
            {
                // Try reading with incorrect case (not working for the raster dataset has an index)  
                var directoryInfo = new DirectoryInfo(m_inputDirectoryPath);
                foreach (var fileInfo in directoryInfo.GetFiles())
                {
                    if (fileInfo.Name.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        fileName = fileInfo.Name;
                        break;
                    }
                }

                var inputRasterDataset = m_inputRasterWorkspace.OpenRasterDataset(fileName);
                // Every raster opened, including the one used for the cell map, must share the
                // factory code of the vector layers.
                if (((IGeoDataset)inputRasterDataset).SpatialReference.FactoryCode != m_vectorSpatialReference.FactoryCode)
                {
                    throw new FogValidationException(
                        Resources.SPATIAL_REFERENCE_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MACH_RASTER_DATA);
                }

            var inputRasterLayer = new RasterLayerClass();
                inputRasterLayer.CreateFromDataset(inputRasterDataset);
                rasterDataset = inputRasterLayer.Raster;
            }
            catch (FogValidationException)
            {
                throw;
            }
            catch 
            {
                throw new FogValidationException(string.Format(Resources.FAILED_TO_OPEN_INPUT_RASTER_TEMPLATE, fileName));
            }

            return rasterDataset;
        }


        /// <summary>
        /// Creates one polygon feature class per scenario, named by the scenario prefix. Each row
        /// holds the polygon, its reference name, twelve OAK_WERT_MM values and their sum in
        /// OAK_WERT_1h_SUM. For example, values 2, 3 and then zeros give a sum of 5.
        /// </summary>
        private void WriteModifiedAreasFeatureClass(EScenario scenario, IWorkspace workspace, Dictionary<string, int[]> rainSerieByReferencePointName)
        {
            var featureClass = m_polygonLayer.FeatureClass;
            var spatialReference = ((IGeoDataset)featureClass).SpatialReference;
            var pointIdField = featureClass.FindField(m_polygonLayerReferencePointField);
            // The Referenzpunkt field takes the length of the source name field, so copied names
            // fit.
            var idFieldLength = featureClass.Fields.Field[pointIdField].Length;
            var fields = new List<IField>();
            fields.Add(GdbUtils.CreateField("Referenzpunkt", "Referenzpunkt", esriFieldType.esriFieldTypeString,
                idFieldLength));
            fields.Add(GdbUtils.CreateField("OAK_WERT_1h_SUM", "OAK_WERT_1h_SUM", esriFieldType.esriFieldTypeInteger, 8));
            for (int iTimestep = 0; iTimestep < 12; iTimestep++)
            {
                var rainMinutes = (iTimestep + 1) * 5;
                var fieldName = string.Format("OAK_WERT_{0:D2}",rainMinutes);
                fields.Add(GdbUtils.CreateField(fieldName, fieldName, esriFieldType.esriFieldTypeInteger, 8));
            }

            var oakPrefix = GalmevikConstants.PrefixByScenario[scenario];
            var outputFeatureClass = GdbUtils.CreateFeatureClass(workspace, oakPrefix, esriGeometryType.esriGeometryPolygon,
                spatialReference, fields);

            // Indexes are looked up after creation because the geodatabase adds its own fields, so
            // positions differ from the order in the list.
            var outputPointNameFieldIndex = outputFeatureClass.FindField("Referenzpunkt");
            var outputRainFieldSummeIndex = outputFeatureClass.FindField("OAK_WERT_1h_SUM");
            var outputRainFieldIndexes = new Dictionary<int, int>();
            for (int iTimestep = 0; iTimestep < 12; iTimestep++)
            {
                var rainMinutes = (iTimestep + 1) * 5;
                var fieldName = string.Format("OAK_WERT_{0:D2}", rainMinutes);
                var outputFieldIndex = outputFeatureClass.FindField(fieldName);
                outputRainFieldIndexes[iTimestep] = outputFieldIndex;
            }
           

            using (var searchCursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                using (var insertCursor = FOGCursor.MakeInsertCursor(outputFeatureClass, true))
                {
                    // One buffer is reused for all rows. Every inserted row has its shape, name,
                    // twelve values and sum set again, so no values carry over from the previous
                    // row.
                    IFeatureBuffer featureBuffer = outputFeatureClass.CreateFeatureBuffer();
                    foreach (var feature in searchCursor.Features)
                    {
                        // ShapeCopy is used so that dropping Z and M does not change the source
                        // feature's geometry.
                        var geometry = feature.ShapeCopy;
                        dropZM(geometry);
                        featureBuffer.Shape = geometry;
                        var pointName = (string)GdbUtils.GetRowValue(feature,pointIdField);
                        GdbUtils.SetRowValue(featureBuffer,outputPointNameFieldIndex,pointName);
                        // Polygons whose reference name has no series are not written, so the
                        // output holds only changed areas. Polygons without a reference name are
                        // skipped as well.
                        if (pointName != null && rainSerieByReferencePointName.ContainsKey(pointName))
                        {
                            var rainSerie = rainSerieByReferencePointName[pointName];
                            var sum = 0;
                            for (int iTimestep = 0; iTimestep < 12; iTimestep++)
                            {
                                sum += rainSerie[iTimestep];
                                GdbUtils.SetRowValue(featureBuffer, outputRainFieldIndexes[iTimestep], rainSerie[iTimestep]);
                            }
                            GdbUtils.SetRowValue(featureBuffer, outputRainFieldSummeIndex, sum);
                            insertCursor.InsertRow(featureBuffer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes Z and M values and clears the awareness flags. A geometry without Z or M
        /// awareness is left as it is. The casts require the geometry to implement both IZAware and
        /// IMAware.
        /// </summary>
        private void dropZM(IGeometry geometry)
        {
            var geometryZAware = (IZAware)geometry;
            if (geometryZAware.ZAware)
            {
                geometryZAware.DropZs();
                geometryZAware.ZAware = false;
            }
            var geometryMAware = (IMAware)geometry;
            if (geometryMAware.MAware)
            {
                geometryMAware.DropMs();
                geometryMAware.MAware = false;
            }
        }
    }
}
