/*
 * Turns a 2D simulation result into a classified raster layer. The public GetResultAsRasterLayer
 * stores the requested field, builds an output name from field, cell size and interpolation flag,
 * and opens or creates Raster.gdb in the result's folder. The private overload reuses a raster of
 * that name or converts the result's Topo_decimated polygons to a raster, with interpolation going
 * through a temporary copy that adds a zero-valued bounding polygon. GetBreaks and GetColors
 * derive matching class lists from the color mapping, which CreateRenderer and UpdateLabels turn
 * into breaks, symbols and labels.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FOG.Interfaces;
using System.Globalization;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesRaster;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;
using FOG.Project.GUI;
using FOG.Common.ProgressBars;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;


namespace FOG.Project.HystemExtran7.FOG2DTools.ResultsAsRaster
{
    public class ResultAsRasterLoader
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        
        /// <summary>
        /// Name of the temporary polygon feature class written to the output geodatabase for
        /// interpolation; it is deleted before each rebuild and after each raster conversion.
        /// </summary>
        private const string COPY_FEATURE_CLASS_NAME = "tmp";

        /// <summary>
        /// Field being rasterized, set by the public GetResultAsRasterLayer and read later by
        /// CreateTemporaryFeatureClass and the conversion call, so the private overload depends on
        /// it being set first.
        /// </summary>
        private string m_fieldName;


        public ResultAsRasterLoader(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);
        }

        /// <summary>
        /// Asks for a 2D result, the cell size and the interpolation, as loading a result does, and adds
        /// the result's maximum water level as a raster layer to the focus map. Cancelling adds nothing.
        /// </summary>
        public void ShowResultAsRaster()
        {
            var parameters = new ResultLoadingParameters();
            using (var form = new LoadResultShapefileForm(m_structure.Project))
            {
                if (form.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                parameters.ResultName = form.ResultDirectory;
                parameters.ColorMapping = form.LegendMapping;
                parameters.InterpolateRasters = form.InterpolateRaster;
                parameters.RasterCellSize = form.RasterCellSize;
            }

            // A dialog that returns OK without a chosen result still ends here without adding a
            // layer.
            if (string.IsNullOrEmpty(parameters.ResultName))
            {
                return;
            }

            using (new WaitCursorHelper().Start(false))
            {
                // No progress is shown here; the dummy progress bar absorbs the updates.
                IRasterLayer layer = GetResultAsRasterLayer(parameters, "WLevelMax", new DummyProgressBar());
                // Replaces the layer name, which the loader sets to the raster's dataset name,
                // with a readable title and unit.
                layer.Name = parameters.ResultName + " " + Resources.MAX_WATERLEVEL + " (Raster) [" + Common.Properties.Resources.UNIT_M + "]";
                m_appContext.FocusMap.AddLayer(layer);
            }
        }

        public IRasterLayer GetResultAsRasterLayer(ResultLoadingParameters parameters, string fieldName, IFogProgressBar progressBar)
        {
            m_fieldName = fieldName;

            // The name doubles as a cache key: cell size 0.5 with interpolation gives
            // "WLevelMax_0_5m_interpolation", so each field, cell size and interpolation choice
            // gets its own raster.
            string rasterCellSizeSuffix = fieldName + "_" + FormatDouble(parameters.RasterCellSize) + "m";

            if (parameters.InterpolateRasters)
            {
                rasterCellSizeSuffix += "_interpolation";
            }

            string resultSuffix = parameters.ResultName + ".result";
            // Rasters go to Raster.gdb inside the result's "<name>.result" folder of the 2D
            // workspace, created on first use.
            string surceWorkspaseGdbPathWithRasterGdb = Path.Combine(Path.Combine(m_structure.Project.GetWorkspace2D(),resultSuffix), "Raster.gdb");
            IWorkspace outputWorkspace = GetOrCreateWorkspace(surceWorkspaseGdbPathWithRasterGdb);

            return GetResultAsRasterLayer(parameters, outputWorkspace, rasterCellSizeSuffix, progressBar);
        }

        private IRasterLayer GetResultAsRasterLayer(ResultLoadingParameters parameters, IWorkspace workspace, string outputName, IFogProgressBar progressBar)
        {
            string resultSuffix = parameters.ResultName + ".result";
            string resultGdbPath = Path.Combine(Path.Combine(m_structure.Project.GetWorkspace2D(), resultSuffix), "Result2D.gdb");

            bool useInterpolation = parameters.InterpolateRasters;
            double rasterCellSize = parameters.RasterCellSize;

            var rasterWorkspace = (IRasterWorkspaceEx) workspace;

            IRasterDataset rasterDataset;

            IRasterClassifyColorRampRenderer classifyRenderer;

            // If a raster with this name already exists it is opened instead of being generated
            // again.
            if (GdbUtils.DatasetExists(workspace, outputName))
            {
                rasterDataset = rasterWorkspace.OpenRasterDataset(outputName);
            }
            else
            {
                // The progress bar is split into two shares with interpolation (temporary copy,
                // then conversion) and one without; each share is taken by a CreateShareCoverer
                // call.
                progressBar.PrepareSimpleTaskSharing(useInterpolation ? 2 : 1);
                string inputFeatureClassPath;
                if (useInterpolation)
                {
                    using (IFogProgressBar temporaryFCProgress = progressBar.CreateShareCoverer())
                    {
                        temporaryFCProgress.Initialize(Resources.LOAD_RESULT_AS_RASTER, 
                            100);
                        inputFeatureClassPath = CreateTemporaryFeatureClass(workspace, resultGdbPath, rasterCellSize, temporaryFCProgress);
                    }
                }
                else
                {
                    // Without interpolation the result's Topo_decimated feature class is converted
                    // directly.
                    inputFeatureClassPath = Path.Combine(resultGdbPath, "Topo_decimated");
                }

                using (IFogProgressBar featureClassToRasterProgress = progressBar.CreateShareCoverer())
                {
                    FogGeoprocessor geoprocessor = new FogGeoprocessor();

                    featureClassToRasterProgress.Initialize(Resources.LOAD_RESULT_AS_RASTER,
                        100);

                    rasterDataset = geoprocessor.FeatureClassToRaster(inputFeatureClassPath, rasterWorkspace, outputName,
                        m_fieldName, rasterCellSize, featureClassToRasterProgress);
                }

                // Removes the temporary copy once the raster exists; without interpolation no copy
                // was made in this call.
                GdbUtils.DeleteFeatureClassInWorkspaceIfExists(workspace, COPY_FEATURE_CLASS_NAME);
            }

            IRasterLayer rasterLayer = new RasterLayerClass();

            rasterLayer.CreateFromDataset(rasterDataset);
            rasterLayer.Name = outputName;

            // Renderer and labels are rebuilt on every call, including when the raster came from
            // an existing dataset.
            classifyRenderer = CreateRenderer(useInterpolation, parameters.ColorMapping);
            rasterLayer.Renderer = (IRasterRenderer) classifyRenderer;

            UpdateLabels(classifyRenderer, parameters.ColorMapping);

            return rasterLayer;
        }

        private IWorkspace GetOrCreateWorkspace(string gdbPath)
        {
            IWorkspace outputWorkspace = GdbUtils.TryOpenWorkspaceFromFile(gdbPath, WorkspaceType.GDB);
            if (outputWorkspace == null)
            {
                outputWorkspace = GdbUtils.CreateWorkspace(gdbPath, WorkspaceType.GDB);
            }

            return outputWorkspace;
        }

        /// <summary>
        /// Class lower bounds: a fixed 0, then the mapping's MinimumBreak, then the mapping's
        /// breaks without the last. Breaks 0.5, 1, 2 with minimum 0.1 give 0, 0.1, 0.5, 1, so the
        /// list has one more entry than Relation, matching GetColors.
        /// </summary>
        private List<double> GetBreaks(ClassBreakColorMapping mapping)
        {
            List<double> breaks = mapping.Relation.Select(b => b.ClassBreak).ToList();

            breaks.Insert(0, 0);
            breaks.Insert(1, mapping.MinimumBreak);
            breaks.RemoveAt(breaks.Count - 1);

            return breaks;
        }

        /// <summary>
        /// Mapping colors with one extra color, all of whose RGB and transparency values are 0,
        /// inserted first for the class from 0 to MinimumBreak, keeping the count equal to the
        /// break count.
        /// </summary>
        private List<IColor> GetColors(ClassBreakColorMapping mapping)
        {
            List<IColor> colors = mapping.Relation.Select(b => b.Color).ToList();
            IColor whiteColor = new RgbColorClass()
            {
                Red = 0,
                Green = 0,
                Blue = 0,
                Transparency = 0
            };
            colors.Insert(0, whiteColor);

            return colors;
        }

        private IRasterClassifyColorRampRenderer CreateRenderer(bool useInterpolation, ClassBreakColorMapping colorMapping)
        {
            List<double> breaks = GetBreaks(colorMapping);
            List<IColor> colors = GetColors(colorMapping);

            var classifyRenderer = new RasterClassifyColorRampRendererClass();
            var renderer = (IRasterRenderer) classifyRenderer;

            // One class per lower bound; the example breaks give four classes.
            int bins = breaks.Count;
            classifyRenderer.ClassCount = bins;

            renderer.Update();

            IFillSymbol fillSymbol = new SimpleFillSymbolClass();
            for (int i = 0; i < bins; i++)
            {
                fillSymbol.Color = colors[i];

                classifyRenderer.set_Break(i, breaks[i]);
                classifyRenderer.set_Symbol(i, fillSymbol);
            }

            // The break after the last class closes the top class at 10000, so the last lower
            // bound acts as an open-ended class.
            classifyRenderer.set_Break(bins, 10000);

            // Bilinear resampling is set only when interpolation is requested; otherwise the
            // renderer keeps its default.
            if (useInterpolation)
            {
                renderer.ResamplingType = rstResamplingTypes.RSP_BilinearInterpolation;
            }
            
            // The second Update applies the breaks, symbols and resampling set after the first
            // one.
            renderer.Update();

            return classifyRenderer;
        }

        private void UpdateLabels(IRasterClassifyColorRampRenderer classifyRenderer, ClassBreakColorMapping colorMapping)
        {
            List<double> breaks = GetBreaks(colorMapping);
            int bins = breaks.Count;
            for (int i = 0; i < bins; i++)
            {
                // Labels follow the breaks: 0, 0.1, 0.5, 1 read "0 - 0.1", "0.1 - 0.5", "0.5 - 1"
                // and "> 1".
                classifyRenderer.set_Label(i, (i < bins - 1) ? $"{breaks[i]} - {breaks[i + 1]}" : $"> {breaks[i]}");
            }
        }

        private string FormatDouble(double value)
        {
            // Invariant culture fixes the decimal point before it is replaced, so 2.5 becomes
            // "2_5" in the dataset name on any locale.
            return value.ToString(CultureInfo.InvariantCulture).Replace('.', '_');
        }

        /// <summary>
        /// Copies every Topo_decimated polygon with only the rasterized field into the temporary
        /// class, appends a bounding polygon with value 0, builds a spatial index, and returns the
        /// copy's full path for the geoprocessor.
        /// </summary>
        private string CreateTemporaryFeatureClass(IWorkspace outputWorkspace, string resultGdbPath, double rasterCellSize, IFogProgressBar progressBar)
        {
            IWorkspace workspaceForTopo = GdbUtils.OpenWorkspaceFromFile(resultGdbPath, WorkspaceType.GDB);
            IFeatureClass featureClass = GdbUtils.OpenFeatureClassFromWorkspace(workspaceForTopo, "Topo_decimated");

            // Re-initializes the share with the feature count, so each copied feature advances it
            // by one step.
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, featureClass.FeatureCount(null));

            IEnvelope topoClassExtent = ((IGeoDataset) featureClass).Extent;
            ISpatialReference spatialReference = ((IGeoDataset) featureClass).SpatialReference;

            // A leftover copy is removed before the class is created again under the same name.
            GdbUtils.DeleteFeatureClassInWorkspaceIfExists(outputWorkspace, COPY_FEATURE_CLASS_NAME);

            var envelopeGeometry = GetEnvelopeGeometry(topoClassExtent, spatialReference, rasterCellSize);

            IField field = GdbUtils.CreateField(m_fieldName, m_fieldName, esriFieldType.esriFieldTypeDouble, 8, 0d, true);

            List<IField> fieldList = new List<IField>() { field };
            IFeatureClass resultFeatureClass = GdbUtils.CreateFeatureClass(outputWorkspace, COPY_FEATURE_CLASS_NAME, esriGeometryType.esriGeometryPolygon,
                spatialReference, fieldList);

            int inputFieldIndex = featureClass.FindField(m_fieldName);
            int outputFieldIndex = resultFeatureClass.FindField(m_fieldName);

            // One feature buffer is reused for every row; the insert cursor is created with a
            // buffer size argument of 1000.
            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor((ITable)resultFeatureClass, 1000))
            {
                IFeatureBuffer featureBufferToWrite = resultFeatureClass.CreateFeatureBuffer();

                using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
                {
                    foreach (IFeature feature in searchCursor.Features)
                    {
                        progressBar.Step();
                        // Each shape is copied and its Z and M awareness switched off before it is
                        // written to the new polygon class.
                        var shape = feature.ShapeCopy;
                        ((IZAware)shape).ZAware = false;
                        ((IMAware)shape).MAware = false;
                        featureBufferToWrite.Shape = shape;

                        // Values are converted to double to match the double field created above.
                        double fieldValue = Convert.ToDouble(GdbUtils.GetRowValue(feature, inputFieldIndex));
                        GdbUtils.SetRowValue(featureBufferToWrite, outputFieldIndex, fieldValue);

                        insertCursor.InsertRow(featureBufferToWrite);
                    }
                }

                // After all features the same buffer writes one extra row: the bounding polygon
                // with value 0.
                featureBufferToWrite.Shape = envelopeGeometry;
                GdbUtils.SetRowValue(featureBufferToWrite, outputFieldIndex, 0);
                insertCursor.InsertRow(featureBufferToWrite);
            }

            // The index is built after all rows are inserted and before the geoprocessor reads the
            // copy.
            FogSpatialIndexOptimizer optimizer = new FogSpatialIndexOptimizer();
            optimizer.SetSpatialIndex(resultFeatureClass, new Common.ProgressBars.DummyProgressBar());

            return Path.Combine(outputWorkspace.PathName, COPY_FEATURE_CLASS_NAME);
        }

        private IGeometry GetEnvelopeGeometry(IEnvelope extent, ISpatialReference spatialReference, double rasterCellSize)
        {
            List<IPoint> ringPointCollection = new List<IPoint>();

            // The ring extends the extent by one cell on each side: XMin 100 with cell size 2
            // gives 98, XMax 200 gives 202.
            double margin = 1.0;

            double xMin = extent.XMin - margin * rasterCellSize;
            double xMax = extent.XMax + margin * rasterCellSize;
            double yMin = extent.YMin - margin * rasterCellSize;
            double yMax = extent.YMax + margin * rasterCellSize;
            
            ringPointCollection.Add(GeometryUtils.CreatePoint(xMin, yMin, spatialReference));
            ringPointCollection.Add(GeometryUtils.CreatePoint(xMin, yMax, spatialReference));
            ringPointCollection.Add(GeometryUtils.CreatePoint(xMax, yMax, spatialReference));
            ringPointCollection.Add(GeometryUtils.CreatePoint(xMax, yMin, spatialReference));
            // Repeating the first point closes the ring.
            ringPointCollection.Add(GeometryUtils.CreatePoint(xMin, yMin, spatialReference));

            return GeometryUtils.CreatePolygon(ringPointCollection);
        }
    }
}
