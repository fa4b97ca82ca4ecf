/*
 * Loads 2D model and simulation result data into the map as styled group layers, and turns
 * per-timestep result layers into PNG frames and then a video. Model loading opens a Topo feature
 * class from Model2D.gdb, or falls back to a shapefile. Result loading opens Topo_decimated and
 * Velocity from Result2D.gdb. Both paths first read a spatial reference from polyg.xml, apply it
 * to the feature classes and make sure spatial and ID attribute indexes exist before building
 * renderers. m_outlineEnabled is shared state: model loading resets it to true, result loading
 * takes it from the dialog, and the class-break calls read it. Frame export must run before the
 * video step, which reads the timestep_ images from disk and runs ffmpeg from the assembly folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.FOG2DTools.ResultsAsRaster;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.Structure;
using Evdania.IO;
using PropertyInfo = System.Reflection.PropertyInfo;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using Application = System.Windows.Forms.Application;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing {
    public class ShapefileLoader {
        /// <summary>
        /// Outline flag passed to the class-break helpers. It starts true, is set to true again by
        /// each model load and is overwritten by the result dialog, so it holds whatever the most
        /// recent load chose.
        /// </summary>
        private bool m_outlineEnabled;
        /// <summary>
        /// Map context for the map that had focus when this loader was constructed. Group lookups
        /// and AddLayer calls keep going to that map even if another map gets focus later.
        /// </summary>
        private readonly MapContext m_mapContext;
        private readonly ApplicationContext m_appContext;
        private readonly IFogStructure m_structure;

        /// <summary>
        /// Checks whether a feature class lacks a spatial index and builds one. Both model and
        /// result loading share it.
        /// </summary>
        private readonly FogSpatialIndexOptimizer m_spatialIndexOptimizer;

        public ShapefileLoader(IFogStructure structure) {
            m_outlineEnabled = true;

            // The cast requires the application's document to be an IMxDocument; any other
            // document type throws InvalidCastException here, before any field is set.
            IMap activeMap = ((IMxDocument) structure.Application.Document).FocusMap;

            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
            m_mapContext = m_appContext.GetMapContext(activeMap);
            m_spatialIndexOptimizer = new FogSpatialIndexOptimizer();
        }

        public void LoadModelShapefileToGroupLayer() {
            LoadModelShapefileToGroupLayer(null);
        }

        public void LoadModelShapefileToGroupLayer(string modelName) {
            int numberOfClasses;
            bool createLayerWithSmallTriangles;

            // The form is disposed at the end of this block, so its values are copied into locals
            // before leaving it. Any dialog result other than OK returns without touching the map.
            using (var loadModelShapefileForm = string.IsNullOrEmpty(modelName)
                       ? new LoadModelShapefileForm(m_structure.Project)
                       : new LoadModelShapefileForm(m_structure.Project, modelName)) {
                DialogResult result = loadModelShapefileForm.ShowDialog(m_appContext.ApplicationWnd);
                if (result != DialogResult.OK) {
                    return;
                }

                // Once the user confirms, the passed-in name is replaced by the form's ModelName,
                // so the argument only seeds the dialog.
                modelName = loadModelShapefileForm.ModelName;
                numberOfClasses = loadModelShapefileForm.NumberOfClasses;
                createLayerWithSmallTriangles = loadModelShapefileForm.CreateLayerWithSmallTriangles;
            }

            // The user can confirm without choosing a model. That case ends here, before the wait
            // cursor starts and before any group layer is created.
            if (string.IsNullOrEmpty(modelName)) {
                return;
            }

            // The wait cursor covers the whole load and is restored when the using block ends,
            // including on each early return below.
            using (new WaitCursorHelper().Start(false)) {
                // Example: a model named Dam is looked for in the folder Dam.model inside the
                // project's 2D workspace.
                string model2DFolderName = modelName + ".model";
                string workspace2D = m_structure.Project.GetWorkspace2D();
                string resultFolder = Path.Combine(workspace2D, model2DFolderName);
                string groupLayerName = Resources.GROUP_LAYER_2D_MODELS;
                var doc = (IMxDocument) m_structure.Application.Document;

                // The 2D models group is created on first use and reused afterwards, so repeated
                // loads add more layers under the same group.
                IGroupLayer modelGroupLayer = AddLayerGroupToViewIfNotExists(groupLayerName);
                IFeatureClass feat = null;
                // Model layers are drawn with outlines regardless of what an earlier result load
                // chose.
                m_outlineEnabled = true;

                string modelResultName = Path.Combine(resultFolder, "Model2D.gdb");
                var modelResultFound = true; 
                
                // Any exception while opening the geodatabase or its Topo class is swallowed. It
                // only switches to the shapefile fallback and shows no message.
                try {
                    var modelWorkspace = GdbUtils.OpenWorkspaceFromFile(modelResultName, WorkspaceType.File);
                    feat = GdbUtils.OpenFeatureClassFromWorkspace(modelWorkspace, "Topo");
                }
                catch (Exception) {
                    modelResultFound = false; 
                }

                // Fallback: the shapefile named modelName plus the postfix resource, in the same
                // .model folder. An exception here is shown and the load stops, and the group
                // layer created above stays in the map.
                if (feat == null || (!modelResultFound)) {
                    string shapefileName = modelName + Resources.MODEL_SHAPEFILE_POSTFIX;
                    try {
                        feat = GdbUtils.OpenFeatureClassFromShapefile(resultFolder, shapefileName);
                    }
                    catch (Exception ex) {
                        m_appContext.ShowErrorMessage(ex.Message);
                        return;
                    }
                }

                // If both sources yield null without throwing, the directory is reported and no
                // layer is added.
                if (feat == null) {
                    m_appContext.ShowErrorMessage(string.Format(Resources.ERROR_COULD_NOT_LOAD_MODEL_FROM_DIRECTORY,
                                                                resultFolder));
                    return;
                }

                // The spatial reference is read from polyg.xml in the model folder and forced onto
                // the feature class before indexing and layer creation. A missing or malformed
                // polyg.xml throws from the XML load and is not caught in this method.
                string polygPath = Path.Combine(resultFolder, "polyg.xml");
                ISpatialReference modelSpatialReference = GetSpatialReferenceFromPolygFile(polygPath);
                AlterSpatialReference(feat, modelSpatialReference);
                SetSpatialIndexIfNotAlreadyCreated(feat);
                // ID gets an attribute index whether or not the small-cell layer is requested.
                CreateAttributeIndexIfNotExists((ITable) feat, "ID");

                // The small-cell layer needs the Groessenindex field, and only this path indexes
                // that field. Without the field a message is shown and loading continues with the
                // elevation layer.
                if (createLayerWithSmallTriangles) {
                    string gizField = "Groessenindex";

                    if (feat.FindField(gizField) >= 0) {
                        CreateAttributeIndexIfNotExists((ITable) feat, gizField);
                        AddModelSmallTrianglesLayer(feat, modelName, modelGroupLayer);
                    }
                    else {
                        m_appContext.ShowErrorMessage(string.Format(Resources.SMALL_CELL_LAYER_CANNOT_BE_CREATED,
                                                                    modelName, gizField));
                    }
                }

                // On every path that gets this far, the elevation layer is added. The group is
                // then expanded and the view redrawn so the new layers appear immediately.
                AddModelElevationFeatureLayer(feat, modelName, numberOfClasses, modelGroupLayer);
                modelGroupLayer.Expanded = true;
                doc.UpdateContents();
                doc.ActivatedView.Refresh();
            }
        }

        /// <summary>
        /// Builds a class-break renderer on the Z field with numberOfClasses classes, with colours
        /// between RGB 150,40,0 and 255,255,0. If the assignment throws, a warning is shown and the
        /// layer is still added with the renderer it already had, so the model stays visible.
        /// </summary>
        private void AddModelElevationFeatureLayer(IFeatureClass featureClass, string modelName, int numberOfClasses,
                                                   IGroupLayer groupLayer) {
            IFeatureLayer resultFeatureLayer = CartoUtils.CreateFeatureLayer(modelName, featureClass);

            IRgbColor upperColor = new RgbColor();
            IRgbColor lowerColor = new RgbColor();

            upperColor.Red = 255;
            upperColor.Green = 255;
            upperColor.Blue = 0;

            lowerColor.Red = 150;
            lowerColor.Green = 40;
            lowerColor.Blue = 0;

            try {
                GraphicalUtils.AssignEqualClassBreaksToLayer(ref resultFeatureLayer, "Z", numberOfClasses, upperColor,
                                                             lowerColor, m_outlineEnabled, 3);
            }
            catch (Exception ex) {
                m_appContext.ShowWarningMessage(Resources.ERROR_COULD_NOT_ASSIGN_CLASS_BREAKS + " " +
                                                Resources.QUESTION_IS_2D_MODEL_DIR + "\n\n" + ex.Message);
            }

            groupLayer.Add(resultFeatureLayer);
        }

        /// <summary>
        /// Shows the same feature class a second time as a solid red fill with a 1-wide outline. A
        /// definition query limits it to features whose Groessenindex is below 0.01, so only those
        /// triangles appear in this layer.
        /// </summary>
        private void AddModelSmallTrianglesLayer(IFeatureClass featureClass, string modelName, IGroupLayer groupLayer) {
            IFeatureLayer gizLayer = CartoUtils.CreateFeatureLayer(modelName + " " + Resources.SMALL_CELLS,
                                                                   featureClass);

            int red = GraphicalUtils.GetRGBColor(255, 0, 0);
            ISimpleRenderer smallTriangleRenderer = new SimpleRenderer();
            smallTriangleRenderer.Symbol =
                GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid, red,
                                                      GraphicalUtils.CreateSimpleLineSymbol(
                                                          esriSimpleLineStyle.esriSLSSolid, 1, 0));
            ((IGeoFeatureLayer) gizLayer).Renderer = (IFeatureRenderer) smallTriangleRenderer;
            ((IFeatureLayerDefinition) gizLayer).DefinitionExpression = "Groessenindex < 0.01";

            groupLayer.Add(gizLayer);
        }

        public void LoadResultToGroupLayerWithDialog() {
            LoadResultToGroupLayerWithDialog(null);
        }

        /// <summary>
        /// Collects the loading options from the dialog into a ResultLoadingParameters object. The
        /// outline choice goes into the shared field instead, where the class-break calls in
        /// LoadResultToGroupLayer read it.
        /// </summary>
        public void LoadResultToGroupLayerWithDialog(string resultName) {
            var parameters = new ResultLoadingParameters();
            using (var loadFromFileForm = string.IsNullOrEmpty(resultName)
                       ? new LoadResultShapefileForm(m_structure.Project)
                       : new LoadResultShapefileForm(m_structure.Project, resultName)) {
                DialogResult result = loadFromFileForm.ShowDialog(m_appContext.ApplicationWnd);
                if (result != DialogResult.OK) {
                    return;
                }

                // ResultName receives the dialog's ResultDirectory value. LoadResultToGroupLayer
                // treats it as a name and appends .result to find the folder.
                parameters.ResultName = loadFromFileForm.ResultDirectory;
                parameters.ColorMapping = loadFromFileForm.LegendMapping;
                m_outlineEnabled = loadFromFileForm.OutlineEnabled;
                parameters.LoadMaxWaterlevelRaster = loadFromFileForm.LoadMaxWaterlevelRaster;
                parameters.LoadTimestepRasters = loadFromFileForm.LoadTimestepWaterlevelRasters;
                parameters.InterpolateRasters = loadFromFileForm.InterpolateRaster;
                parameters.RasterCellSize = loadFromFileForm.RasterCellSize;
            }

            // With an empty result name nothing is loaded and no wait cursor is shown.
            if (string.IsNullOrEmpty(parameters.ResultName)) {
                return;
            }

            using (new WaitCursorHelper().Start(false)) {
                LoadResultToGroupLayer(parameters);
            }
        }

        /// <summary>
        /// Under the 2D results group, builds one group named after the result. It holds the
        /// maximum layers plus a hidden timesteps group with one group per WL_i field. Exceptions
        /// from opening Result2D.gdb are not caught here and reach the dialog method.
        /// </summary>
        private void LoadResultToGroupLayer(ResultLoadingParameters parameters) {
            string resultName = parameters.ResultName;
            ClassBreakColorMapping colorMapping = parameters.ColorMapping;
            // The raster loader is created only when a raster output is requested. With both
            // raster options off it stays null, and no raster call is reached.
            ResultAsRasterLoader rasterizer = null;
            if (parameters.LoadMaxWaterlevelRaster || parameters.LoadTimestepRasters) {
                rasterizer = new ResultAsRasterLoader(m_structure);
            }

            // Results are read from the folder <resultName>.result in the 2D workspace, which
            // holds Result2D.gdb, polyg.xml and the report files.
            string resultShapefiles = resultName + ".result";
            string resultDirectory = Path.Combine(m_structure.Project.GetWorkspace2D(), resultShapefiles);
            // If report_info.xml or config.xml yields a start time and a print interval, timestep
            // groups are named by date and time; otherwise they are named by index.
            var isReportStartCalculated = GetReportStartAndPrintInterval(resultDirectory,
                                                                         out var reportStart, out var printInterval);

            IWorkspace resultWorkspace =
                GdbUtils.OpenWorkspaceFromFile(Path.Combine(resultDirectory, "Result2D.gdb"), WorkspaceType.File);
            // Topo_decimated is required. The Velocity class opened below is optional, and each
            // velocity step checks it for null.
            IFeatureClass topoFeatureClass = GdbUtils.OpenFeatureClassFromWorkspace(resultWorkspace, "Topo_decimated");
            if (topoFeatureClass == null) {
                m_appContext.ShowErrorMessage(string.Format(
                                                  Resources.ERROR_COULD_NOT_LOAD_RESULTS_FROM_DIRECTORY,
                                                  resultDirectory));
                return;
            }

            string groupLayerName = Resources.GROUP_LAYER_2D_RESULTS;
            var doc = (IMxDocument) m_structure.Application.Document;

            // The results group is found or created only after the topo check, so a missing topo
            // class leaves the map unchanged.
            IGroupLayer vreGroupLayer = AddLayerGroupToViewIfNotExists(groupLayerName);
            IFeatureClass velocityFeatureClass = GdbUtils.OpenFeatureClassFromWorkspace(resultWorkspace, "Velocity");

            string polyFile = Path.Combine(resultDirectory, "polyg.xml");
            ISpatialReference resultSpatialReference = GetSpatialReferenceFromPolygFile(polyFile);
            // Both classes get the spatial reference from the result folder's polyg.xml and the
            // same index preparation as model loading.
            AlterSpatialReference(topoFeatureClass, resultSpatialReference);
            SetSpatialIndexIfNotAlreadyCreated(topoFeatureClass);
            CreateAttributeIndexIfNotExists((ITable) topoFeatureClass, "ID");

            if (velocityFeatureClass != null) {
                AlterSpatialReference(velocityFeatureClass, resultSpatialReference);
                SetSpatialIndexIfNotAlreadyCreated(velocityFeatureClass);
                CreateAttributeIndexIfNotExists((ITable) velocityFeatureClass, "ID");
            }

            // Container for the per-timestep groups. It is built fully in memory and attached to
            // the result node only after the loop.
            var timestepsNode = new GroupLayerClass { Name = Resources.GROUPLAYER_NAME_TIMESTEPS };
            // The timestep count comes from the consecutive WL_ fields of the topo class, not from
            // the velocity class or the report settings.
            int numberOfTimesteps = GetNumberOfTimesteps(topoFeatureClass);

            using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd)) {
                // One step per timestep plus one for the maximum layers, matching the Step calls
                // below. With zero timesteps the loop is skipped and only the maximum layers are
                // built.
                progressBar.Initialize(Resources.PROGRESS_LOADING_RESULT_LAYERS, numberOfTimesteps + 1);

                for (int i = 0; i < numberOfTimesteps; i++) {
                    string layerName;
                    string layerShort;

                    if (isReportStartCalculated) {
                        // Example: printInterval 300 and i = 4 give a time 1200 seconds after
                        // reportStart. layerName carries the date and long time; layerShort
                        // carries only the short time and is reused in each sublayer name of this
                        // timestep.
                        DateTime currentTimestep = reportStart.AddSeconds(i * printInterval);
                        layerName = $"{currentTimestep.ToShortDateString()} {currentTimestep.ToLongTimeString()}";
                        layerShort = "- " + currentTimestep.ToShortTimeString();
                    }
                    else {
                        layerName = $"{Resources.OUTPUT_TIMESTEP} {i}";
                        layerShort = $"- {i}";
                    }

                    // Each timestep group starts hidden, so loading many timesteps does not draw
                    // them all. Its sublayers are set visible, so switching on the group shows its
                    // contents.
                    var timestepGroupLayer = new GroupLayerClass { Name = layerName, Visible = false };

                    if (velocityFeatureClass != null) {
                        string velocityFieldName = $"V_{i}";
                        string velocityDirField = $"V_DIR_{i}";
                        // Velocity layers are added for timestep i only when both V_i and V_DIR_i
                        // exist. A velocity class with fewer fields than the topo class simply has
                        // no velocity for the later timesteps.
                        if (velocityFeatureClass.FindField(velocityFieldName) >= 0 &&
                            velocityFeatureClass.FindField(velocityDirField) >= 0) {
                            IFeatureLayer vFeatureLayer = CartoUtils.CreateFeatureLayer(velocityFeatureClass);
                            vFeatureLayer.Name = Resources.VELOCITY + " " + layerShort + " [" + Common.Properties.Resources.UNIT_M_S + "]";

                            // The arrow layer is classed by V_i and rotated by V_DIR_i. The label
                            // layer comes from the template, with its where clauses rewritten to
                            // the same two fields.
                            AssignClassBreaksRendererForVelocityFeatureLayer(vFeatureLayer, velocityFieldName,
                                                                             velocityDirField);
                            vFeatureLayer.Visible = true;

                            timestepGroupLayer.Add(vFeatureLayer);
                            timestepGroupLayer.Add(GetVelocityLabelFeatureLayer(
                                                       velocityFeatureClass, layerShort, velocityDirField, velocityFieldName));
                        }
                    }

                    // Example: i = 3 classes the field WL_3 with the breaks and colours of the
                    // dialog's legend mapping.
                    string wlevelFieldName = string.Format("WL_{0}", i);
                    IFeatureLayer resultFeatureLayer = CartoUtils.CreateFeatureLayer(topoFeatureClass);
                    resultFeatureLayer.Name = Resources.WATER_LEVEL + " " + layerShort + " [" + Common.Properties.Resources.UNIT_M + "]";
                    GraphicalUtils.AssignDefinedClassBreaksToLayer(ref resultFeatureLayer, wlevelFieldName, colorMapping,
                                                                   m_outlineEnabled);
                    resultFeatureLayer.Visible = true;
                    timestepGroupLayer.Add(resultFeatureLayer);

                    // Each timestep raster is computed with a dummy progress bar, so only the
                    // outer dialog advances. When this option is set, rasterizer was created
                    // above. Rasters are added hidden, so the vector water level shows by default.
                    if (parameters.LoadTimestepRasters) {
                        var raster = rasterizer.GetResultAsRasterLayer(parameters, wlevelFieldName,
                                                                       new DummyProgressBar());
                        raster.Name = Resources.WATER_LEVEL + " (Raster) " + layerShort +
                                      " [" + Common.Properties.Resources.UNIT_M + "]";
                        raster.Visible = false;
                        timestepGroupLayer.Add(raster);
                    }

                    timestepsNode.Add(timestepGroupLayer);

                    progressBar.Step();
                }

                // The result node holds the maximum layers first and the timesteps group last.
                var resultNode = new GroupLayerClass { Name = resultName };

                if (velocityFeatureClass != null) {
                    IFeatureLayer velocityLayer = CartoUtils.CreateFeatureLayer(velocityFeatureClass);
                    velocityLayer.Name = Resources.MAX_VELOCITY + " [" + Common.Properties.Resources.UNIT_M_S + "]";
                    // Maximum velocity uses V_MAX and V_MAX_DIR with the same renderer as the
                    // timestep arrows. Its label layer is taken from the template without
                    // rewriting the where clauses.
                    AssignClassBreaksRendererForVelocityFeatureLayer(velocityLayer, "V_MAX", "V_MAX_DIR");
                    velocityLayer.Visible = false;
                    resultNode.Add(velocityLayer);

                    IFeatureLayer velocityLabelLayer =
                        PrepareVelocityFeatureLayer(velocityFeatureClass, Resources.MAX_VELOCITY + @" [" + Common.Properties.Resources.UNIT_M_S + @"] (Label)");
                    velocityLabelLayer.Visible = false;
                    resultNode.Add(velocityLabelLayer);
                }

                IFeatureLayer maxResultFeatureLayer = CartoUtils.CreateFeatureLayer(topoFeatureClass);
                maxResultFeatureLayer.Name = Resources.MAX_WATERLEVEL + " [" + Common.Properties.Resources.UNIT_M + "]";
                // Maximum water level is classed on WLevelMax with the same legend mapping as the
                // timesteps, so their colours compare directly.
                GraphicalUtils.AssignDefinedClassBreaksToLayer(ref maxResultFeatureLayer, "WLevelMax", colorMapping,
                                                               m_outlineEnabled);
                maxResultFeatureLayer.Visible = false;
                resultNode.Add(maxResultFeatureLayer);

                // This step checks both the option and the raster loader for null.
                if (parameters.LoadMaxWaterlevelRaster && rasterizer != null) {
                    var maxWaterlevelRaster = rasterizer.GetResultAsRasterLayer(parameters, "WLevelMax",
                                                                                new DummyProgressBar());
                    maxWaterlevelRaster.Name = Resources.MAX_WATERLEVEL + " (Raster) [" + Common.Properties.Resources.UNIT_M + "]";
                    maxWaterlevelRaster.Visible = false;
                    resultNode.Add(maxWaterlevelRaster);
                }

                progressBar.Step();

                // The timesteps node is hidden but expanded after it is added, so the per-timestep
                // groups are listed in the contents but not drawn.
                timestepsNode.Visible = false;
                resultNode.Add(timestepsNode);

                // The result node joins the map's group only now, after all its layers exist.
                // UpdateContents and Refresh then make it appear.
                vreGroupLayer.Add(resultNode);
                timestepsNode.Expanded = true;
                vreGroupLayer.Expanded = true;
                doc.UpdateContents();
                doc.ActivatedView.Refresh();
            }
        }

        /// <summary>
        /// Creates a label layer for one timestep from the template and points its annotation
        /// classes at that timestep's fields. Replacement order matters: V_Max is a prefix of
        /// V_Max_Dir. Replacing V_Max first would turn V_Max_Dir into V_3_Dir for i = 3, instead of
        /// V_DIR_3. String.Replace is case-sensitive, so only these exact spellings are rewritten.
        /// </summary>
        private IFeatureLayer GetVelocityLabelFeatureLayer(IFeatureClass velocityFeatureClass, string timeForLayer, string velocityDirField, string velocityAmountField) {
            IFeatureLayer velocityLabelLayerWithOptions = PrepareVelocityFeatureLayer(velocityFeatureClass, Resources.VELOCITY + " " + timeForLayer + " [" + Common.Properties.Resources.UNIT_M_S + "] (Label)");
            velocityLabelLayerWithOptions.Visible = true;
            IAnnotateLayerPropertiesCollection2 annoPropCollection =
                (IAnnotateLayerPropertiesCollection2) ((IGeoFeatureLayer) velocityLabelLayerWithOptions)
                    .AnnotationProperties;
            for (int i = 0; i < annoPropCollection.Count; i++) {
                IAnnotateLayerProperties annoProp = annoPropCollection.Properties[i];
                string whereClause = annoProp.WhereClause;
                whereClause = whereClause.Replace("V_Max_Dir", velocityDirField);
                whereClause = whereClause.Replace("V_Max", velocityAmountField);
                annoProp.WhereClause = whereClause;
            }

            return velocityLabelLayerWithOptions;
        }

        /// <summary>
        /// Erstellt einen FeatureLayer aus der FeatureClass und wendet ein VelocityLabelRenderer an.
        /// </summary>
        /// <param name="velocityFeatureClass">Quelle für den zu erstellenden Feature Layer</param>
        /// <param name="layerName">Name des zu erstellenden Feature Layers</param>
        /// <returns>der Feature Layer mit geladenen Beschriftungen</returns>
        private IFeatureLayer PrepareVelocityFeatureLayer(IFeatureClass velocityFeatureClass, string layerName) {
            // The template layer file is read from a LayerTemplates folder beside the assembly.
            // Its layer keeps the template's labelling and symbology; only the data source and
            // name are replaced. The layer object is taken before Close, and the file is not
            // saved.
            var velLayerFile = new LayerFileClass();
            string maximumVelocityLayerFilename = Path.Combine(FileSystemContext.Default.AssemblyDirectory,
                                                               "LayerTemplates", "maximum_velocity_labels.lyr");
            velLayerFile.Open(maximumVelocityLayerFilename);

            var velocityLabelLayerWithOptions = (IFeatureLayer) velLayerFile.Layer;

            velLayerFile.Close();
            velocityLabelLayerWithOptions.FeatureClass = velocityFeatureClass;
            velocityLabelLayerWithOptions.Name = layerName;

            return velocityLabelLayerWithOptions;
        }

        /// <summary>
        /// Arrows are classed by valueFieldName, with breaks and colours from
        /// CreateVelocityColorMapping, and each is rotated by rotationFieldName. With minimum 0.2
        /// and breaks 0.5, 2 and 10000, the labels read 0.2 - 0.5, 0.5 - 2 and &gt; 2, because a
        /// last break of exactly 10000 is labelled as open-ended. ToString uses the current
        /// culture, so a comma decimal separator can appear.
        /// </summary>
        private void AssignClassBreaksRendererForVelocityFeatureLayer(IFeatureLayer velocityFeatureLayer,
                                                                      string valueFieldName,
                                                                      string rotationFieldName) {
            IClassBreaksRenderer classBreaksRenderer = GraphicalUtils.InitializeClassBreaksRendererForFeatureLayer(velocityFeatureLayer);
            classBreaksRenderer.Field = valueFieldName;
            classBreaksRenderer.MinimumBreak = 0.2;
            ClassBreakColorMapping velocityColorMapping = CreateVelocityColorMapping();
            int classBreakCount = velocityColorMapping.Relation.Count;
            classBreaksRenderer.BreakCount = classBreakCount;
            IRotationRenderer rotationRenderer = (IRotationRenderer) classBreaksRenderer;
            rotationRenderer.RotationField = rotationFieldName;
            // Each marker is rotated by its own feature's direction value, not by one angle for
            // the whole layer.
            rotationRenderer.RotationType = esriSymbolRotationType.esriRotateSymbolIndependently;
            IClassBreaksUIProperties classBreaksUIProperties = (IClassBreaksUIProperties) classBreaksRenderer;
            classBreaksUIProperties.ColorRamp = "Custom";

            for (int i = 0; i < classBreakCount; ++i) {
                classBreaksRenderer.set_Break(i, velocityColorMapping.Relation[i].ClassBreak);
                if (i == 0) {
                    classBreaksRenderer.set_Label(i,
                                                  classBreaksRenderer.MinimumBreak.ToString() + " - " +
                                                  classBreaksRenderer.get_Break(i).ToString());
                    classBreaksUIProperties.set_LowBreak(i, classBreaksRenderer.MinimumBreak);
                }
                else {
                    if (i == (classBreakCount - 1) && classBreaksRenderer.get_Break(i) == 10000.0) {
                        classBreaksRenderer.set_Label(i,
                                                      "> " +
                                                      classBreaksRenderer.get_Break(i - 1).ToString());
                    }
                    else {
                        classBreaksRenderer.set_Label(i,
                                                      classBreaksRenderer.get_Break(i - 1).ToString() +
                                                      " - " +
                                                      classBreaksRenderer.get_Break(i).ToString());
                    }

                    classBreaksUIProperties.set_LowBreak(i, classBreaksRenderer.get_Break(i));
                }

                // Each class uses character index 35 of the font set below, at size 13 in the
                // class colour; only the colour differs between classes.
                var markerSymbol = (ICharacterMarkerSymbol) new CharacterMarkerSymbol {
                    CharacterIndex = 35,
                    Size = 13,
                    Color = velocityColorMapping.Relation[i].Color
                };

                // The Font is read by reflection on the class type. Its Name and Size are then set
                // by late-bound calls on whatever object the property returns, and it is assigned
                // back so the symbol uses the change. Size is passed as the decimal 13m.
                PropertyInfo fontInfoProperty = typeof(CharacterMarkerSymbolClass).GetProperty("Font");
                object charFont = fontInfoProperty.GetValue(markerSymbol);
                Type fontType = charFont.GetType();
                fontType.InvokeMember("Name", BindingFlags.SetProperty, null, charFont, new object[] { "Wingdings 3" });
                fontType.InvokeMember("Size", BindingFlags.SetProperty, null, charFont, new object[] { 13m });
                fontInfoProperty.SetValue(markerSymbol, charFont);

                classBreaksRenderer.set_Symbol(i, markerSymbol);
            }
        }

        /// <summary>
        /// Velocity classes in m/s: 0.2 to 0.5 is RGB 56,168,0, 0.5 to 2 is 255,255,0 and above 2
        /// is 255,0,0. The last break of 10000 is the value the label code treats as open-ended.
        /// </summary>
        private ClassBreakColorMapping CreateVelocityColorMapping() {
            var velocityColorMapping = new ClassBreakColorMapping {
                MinimumBreak = 0.2,
                Relation = {
                    new ClassBreakColorRelation {
                        ClassBreak = 0.5,
                        Color = new RgbColor {
                            Red = 56,
                            Green = 168,
                            Blue = 0
                        }
                    },
                    new ClassBreakColorRelation {
                        ClassBreak = 2,
                        Color = new RgbColor {
                            Red = 255,
                            Green = 255,
                            Blue = 0
                        }
                    },
                    new ClassBreakColorRelation {
                        ClassBreak = 10000,
                        Color = new RgbColor {
                            Red = 255,
                            Green = 0,
                            Blue = 0
                        }
                    }
                }
            };
            return velocityColorMapping;
        }

        /// <summary>
        /// Returns the existing group with this name, or creates one and adds it to the map.
        /// Repeated loads therefore share one container per name.
        /// </summary>
        private IGroupLayer AddLayerGroupToViewIfNotExists(string layerName) {
            IGroupLayer resultLayerGroup = m_mapContext.FindGroupLayer(layerName);
            if (resultLayerGroup == null) {
                resultLayerGroup = CartoUtils.CreateGroupLayer(layerName, true, true);
                m_mapContext.Map.AddLayer(resultLayerGroup);
            }

            return resultLayerGroup;
        }

        /// <summary>
        /// Counts WL_0, WL_1 and so on up to the first missing index. Example: fields WL_0, WL_1
        /// and WL_2 give 3; WL_0, WL_1 and WL_3 give 2, because WL_2 breaks the sequence; no WL_0
        /// gives 0.
        /// </summary>
        private static int GetNumberOfTimesteps(IFeatureClass resultFeatureClass) {
            int count = 0;
            while (resultFeatureClass.FindField("WL_" + count) >= 0) {
                ++count;
            }

            return count;
        }

        /// <summary>
        /// Exports the active view as a PNG at outputResolution. The pixel size of the export frame
        /// is scaled by the ratio of the requested resolution to the exporter's default. Example: a
        /// frame 800 pixels wide, a default of 96 and an output of 192 give 1600 pixels. A null
        /// filename does nothing.
        /// </summary>
        private void ExportViewToPng(string filename, int outputResolution) {
            if (filename == null) {
                return;
            }

            var doc = (IMxDocument) m_structure.Application.Document;
            IActiveView activeView = doc.ActiveView;

            var export = new ExportPNG();

            double defaultResolution = export.Resolution;
            double width = activeView.ExportFrame.right * (outputResolution / defaultResolution);
            double height = activeView.ExportFrame.bottom * (outputResolution / defaultResolution);

            var rect = new EnvelopeClass();
            // The pixel bounds start at the origin, so the scaled right and bottom edges act as
            // width and height.
            rect.PutCoords(0, 0, width, height);

            export.ExportFileName = filename;
            export.Resolution = outputResolution;
            export.PixelBounds = rect;

            var printExport = new PrintAndExportClass();
            printExport.Export(activeView, export, outputResolution, false, null);
        }

        /// <summary>
        /// Writes &lt;prefix&gt;.avi and &lt;prefix&gt;_ffmpeg_log.txt into outputDirectory, from
        /// images in imageDirectory named timestep_ plus a zero-padded number. Returns true only if
        /// ffmpeg exits with code 0. A failed start or an unknown assembly directory returns false;
        /// an exception also returns false, after a message.
        /// </summary>
        private bool MakeMovieUsingFfmpeg(string outputDirectory, string imageDirectory, string filename_prefix, int fps,
                                          int lengthOfNumbers,
                                          string options) {
            string videoFilename = filename_prefix + ".avi";
            string videoPath = Path.Combine(outputDirectory, videoFilename);

            string consoleOutFilename = filename_prefix + @"_ffmpeg_log.txt";
            string consoleOutputPath = Path.Combine(outputDirectory, consoleOutFilename);
            string inFileWithoutExtension = Path.Combine(imageDirectory, @"timestep_");

            // Example: fps 25 and lengthOfNumbers 3 give -y -f image2 -pattern_type sequence -r 25
            // -i "<imageDirectory>\timestep_%03d.png", which matches timestep_000.png onward. -y
            // overwrites an existing video, -r before -i sets the input frame rate, and the user
            // options go between the input and the output file.
            string inOptions = "-y -f image2 -pattern_type sequence -r " + fps +
                               " -i \"" + inFileWithoutExtension + "%0" + lengthOfNumbers + @"d.png" + "\" ";
            string callOptions = inOptions + options + " \"" + videoPath + "\"";

            string executingDirectory = Path.GetDirectoryName(
                Assembly.GetAssembly(typeof(ShapefileLoader)).Location);
            if (executingDirectory == null) {
                return false;
            }

            // ffmpeg.exe is expected in the same folder as this assembly.
            string ffmpegPath = Path.Combine(executingDirectory, "ffmpeg.exe");
            try {
                var startInfo = new ProcessStartInfo(ffmpegPath, callOptions);
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // UseShellExecute must be false for the standard error stream to be redirected.
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardError = true;
                var process = new Process { StartInfo = startInfo };
                if (!process.Start()) {
                    return false;
                }

                var consoleOut = new StreamWriter(consoleOutputPath);
                // The log's first line is the exact command that was run.
                consoleOut.WriteLine("\"" + ffmpegPath + "\" " + callOptions);

                // The ffmpeg log is read from standard error line by line until the end of the
                // stream, blank lines included, so all output is written to the log file.
                string resultState = process.StandardError.ReadLine();
                while (resultState != null) {
                    consoleOut.WriteLine(resultState);
                    resultState = process.StandardError.ReadLine();
                }

                consoleOut.Flush();

                // Standard error is read to the end before WaitForExit. Waiting first could block
                // once the redirected pipe buffer fills.
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();
                return exitCode == 0;
            }
            catch (Exception e) {
                m_appContext.ShowErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Records the Visible flag of this layer and then of each ancestor, in that order, and
        /// switches all of them on so the timestep group can draw. Example: timestep group hidden,
        /// result group shown and top group hidden give [false, true, false].
        /// </summary>
        private List<bool> GetCurrentAndAboveLayerVisibilitiesAndSetVisiblityTrue(LayerInfo layerInfo) {
            var layerVisibilities = new List<bool>();
            layerVisibilities.Add(layerInfo.Layer.Visible);
            layerInfo.Layer.Visible = true;

            if (layerInfo.ParentLayerInfo != null) {
                layerVisibilities.AddRange(GetCurrentAndAboveLayerVisibilitiesAndSetVisiblityTrue(
                                               layerInfo.ParentLayerInfo));
            }

            return layerVisibilities;
        }

        /// <summary>
        /// Restores the flags in the order they were collected, taking each from the front and
        /// removing it, so the list is used up. Both walks follow the same ParentLayerInfo chain,
        /// so the list empties exactly at the top ancestor.
        /// </summary>
        private void SetCurrentAndAboveLayerVisibilities(LayerInfo layerInfo, List<bool> visibilities) {
            if (visibilities.Count < 1) {
                return;
            }

            layerInfo.Layer.Visible = visibilities[0];
            visibilities.RemoveAt(0);
            SetCurrentAndAboveLayerVisibilities(layerInfo.ParentLayerInfo, visibilities);
        }

        /// <summary>
        /// Treats each child of the chosen group as one frame. All children are hidden; then each
        /// child in the range is shown alone, its sublayers are switched to the requested mix, the
        /// view is exported as a PNG, and the child's flags are restored. The finally block
        /// restores the flags of each child and ancestor even when the export throws.
        /// </summary>
        private void ExportImagesForMovie(LayerInfo timestepGroupLayerInfo, string outputDirectory,
                                          string outputFilename, int resolution, KeyValuePair<int, int>? range,
                                          bool visualiseVelocity, bool useLabelVelocityLayer,
                                          bool useRasterVisualization) {
            // A layer that is not composite has no frames, and nothing is changed.
            if ((timestepGroupLayerInfo.Layer as ICompositeLayer) == null) {
                return;
            }

            List<bool> currentAndAboveVisibilities =
                GetCurrentAndAboveLayerVisibilitiesAndSetVisiblityTrue(timestepGroupLayerInfo);

            var doc = (IMxDocument) m_structure.Application.Document;
            IActiveView activeView = doc.ActiveView;

            /* set all layers invisible */
            var resultGroupLayer = (ICompositeLayer) timestepGroupLayerInfo.Layer;
            // Child visibilities are saved before hiding so the finally block can restore them by
            // index.
            var visibilities = new bool[resultGroupLayer.Count];
            for (int i = 0; i < resultGroupLayer.Count; i++) {
                visibilities[i] = resultGroupLayer.get_Layer(i).Visible;
                resultGroupLayer.get_Layer(i).Visible = false;
            }

            activeView.Refresh();

            try {
                string imageFolderName = outputFilename + "_images";
                string imageDirectory = Path.Combine(outputDirectory, imageFolderName);

                // An existing image folder has its files deleted, but not its subfolders, so stale
                // frames from a longer earlier run cannot join the new sequence.
                if (Directory.Exists(imageDirectory)) {
                    Array.ForEach(Directory.GetFiles(imageDirectory), File.Delete);
                }
                else {
                    FileSystemContext.Default.CreateDirectoryIfNecessary(imageDirectory);
                }

                // The range Key is the first child index and its Value is one past the last.
                // Example: 10 children and range (5, 20) are clamped to children 5 to 9; range (8,
                // 8) throws before any image is written.
                var timestepMin = 0;
                var timestepMax = resultGroupLayer.Count;

                if (range != null) {
                    timestepMin = Math.Max(timestepMin, range.Value.Key);
                    timestepMax = Math.Min(timestepMax, range.Value.Value);
                    if (timestepMax <= timestepMin) {
                        throw new FogValidationException(Resources.SEQUENCE_FOR_VIDEO_MUST_CONTAIN_AT_LEAST_TWO_IMAGES);
                    }
                }

                // The zero-padding width is the digit count of the frame count. Example: 25 frames
                // give floor(log10 25) + 1 = 2, so names run timestep_00 to timestep_24; 100
                // frames give 3 digits.
                int lengthOfLowestNumber = (int) Math.Floor(Math.Log10(timestepMax - timestepMin)) + 1;
                string formatOfTimestep = "D" + lengthOfLowestNumber;
                using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd)) {
                    progressBar.Initialize(Resources.PROGRESS_EXPORTING_IMAGES,
                                           resultGroupLayer.Count);

                    // k numbers the files from zero, separately from the child index. A range
                    // starting at 5 still yields a contiguous sequence from timestep_0, which is
                    // what the ffmpeg pattern reads.
                    int k = 0;
                    for (int i = timestepMin; i < timestepMax; i++) {
                        ILayer resultGroupLayerI = resultGroupLayer.get_Layer(i);
                        resultGroupLayerI.Visible = true;

                        ILayer velocityLayer = null;
                        ILayer velocityLabelLayer = null;
                        ILayer resultFeatureLayer = null;
                        ILayer resultRasterLayer = null;

                        bool vVisible = false;
                        bool vLabelVisible = false;
                        bool resultVisible = false;
                        bool rasterVisible = false;

                        var groupLayerI = resultGroupLayerI as ICompositeLayer;
                        if (groupLayerI != null) {
                            for (int j = 0; j < groupLayerI.Count; j++) {
                                ILayer timestepLayer = groupLayerI.get_Layer(j);

                                // Sublayers are recognised by their feature class name. Velocity
                                // layers whose name contains Label are label layers, as named by
                                // the label helpers; other Velocity layers are arrows;
                                // Topo_decimated is the water level. Any other feature layer keeps
                                // its visibility.
                                if (timestepLayer is IFeatureLayer timestepFeatureLayer) {
                                    string tableName = ((IDataset) timestepFeatureLayer.FeatureClass).Name;
                                    switch (tableName) {
                                        case "Velocity": {
                                            if (timestepFeatureLayer.Name.Contains("Label")) {
                                                velocityLabelLayer = timestepFeatureLayer;
                                                vLabelVisible = timestepFeatureLayer.Visible;
                                                // Labels show only when velocity is on and labels
                                                // are chosen; arrows show only when velocity is on
                                                // and labels are not. At most one velocity form
                                                // appears in a frame.
                                                timestepFeatureLayer.Visible =
                                                    visualiseVelocity && useLabelVelocityLayer;
                                            }
                                            else {
                                                velocityLayer = timestepFeatureLayer;
                                                vVisible = timestepFeatureLayer.Visible;
                                                timestepFeatureLayer.Visible = visualiseVelocity &&
                                                                               !useLabelVelocityLayer;
                                            }

                                            break;
                                        }
                                        case "Topo_decimated": {
                                            resultFeatureLayer = timestepFeatureLayer;
                                            resultVisible = timestepFeatureLayer.Visible;
                                            // Vector and raster water levels are switched to
                                            // opposite states, so only one of them shows when both
                                            // exist.
                                            timestepFeatureLayer.Visible = !useRasterVisualization;
                                            break;
                                        }
                                    }
                                }
                                else if (timestepLayer is IRasterLayer timestepRasterLayer) {
                                    resultRasterLayer = timestepRasterLayer;
                                    rasterVisible = timestepRasterLayer.Visible;
                                    timestepRasterLayer.Visible = useRasterVisualization;
                                }
                            }
                        }

                        // Raster visualisation needs a raster in every exported timestep. The
                        // first timestep without one throws, and the finally block still restores
                        // the visibilities.
                        if (useRasterVisualization && resultRasterLayer == null) {
                            throw new FogValidationException(Resources.RASTER_LAYERS_DO_NOT_EXIST);
                        }

                        // The contents and the view are told the layers changed; then the
                        // geography of this timestep group is redrawn.
                        doc.UpdateContents();
                        activeView.ContentsChanged();
                        activeView.PartialRefresh(esriViewDrawPhase.esriViewGeography, resultGroupLayerI,
                                                  null);

                        // In layout view, each legend held in a frame element is refreshed, so the
                        // exported image shows the legend of the layers now visible.
                        if (activeView is IPageLayout) {
                            var graphicsContainer = activeView as IGraphicsContainer;
                            if (graphicsContainer != null) {
                                graphicsContainer.Reset();
                                IElement candidate = graphicsContainer.Next();
                                while (candidate != null) {
                                    if (candidate is IFrameElement) {
                                        var frameElement = candidate as IFrameElement;
                                        if (frameElement.Object is ILegend) {
                                            (frameElement.Object as ILegend).Refresh();
                                        }
                                    }

                                    candidate = graphicsContainer.Next();
                                }
                            }
                        }

                        // Example with format D2: k = 7 gives timestep_07.png.
                        string imageFileName =
                            $"timestep_{(k++).ToString(formatOfTimestep)}{".png"}";
                        string imagePath = Path.Combine(imageDirectory, imageFileName);
                        ExportViewToPng(imagePath, resolution);

                        // After the export the timestep group is hidden again and its sublayers
                        // get their previous flags back, so the next frame starts from the same
                        // state.
                        resultGroupLayerI.Visible = false;
                        if (velocityLayer != null) {
                            velocityLayer.Visible = vVisible;
                        }

                        if (velocityLabelLayer != null) {
                            velocityLabelLayer.Visible = vLabelVisible;
                        }

                        if (resultFeatureLayer != null) {
                            resultFeatureLayer.Visible = resultVisible;
                        }

                        if (resultRasterLayer != null) {
                            resultRasterLayer.Visible = rasterVisible;
                        }

                        activeView.PartialRefresh(esriViewDrawPhase.esriViewGeography, resultGroupLayerI,
                                                  null);
                        progressBar.Step();
                    }
                }
            }
            finally {
                // Restores the child flags saved before hiding, then the flags of the chosen group
                // and its ancestors.
                for (var i = 0; i < resultGroupLayer.Count; i++) {
                    ILayer resultGroupLayerI = resultGroupLayer.get_Layer(i);
                    resultGroupLayerI.Visible = visibilities[i];
                }

                SetCurrentAndAboveLayerVisibilities(timestepGroupLayerInfo, currentAndAboveVisibilities);

                activeView.Refresh();
                if (doc.CurrentContentsView != null) {
                    doc.CurrentContentsView.Refresh(null);
                }
            }
        }

        /// <summary>
        /// Reads the options from the movie form and checks that a group layer was chosen and that
        /// the range end lies above its start. It asks before reusing an existing image folder,
        /// then exports.
        /// </summary>
        public void ExportImagesForMovie() {
            int resolution;
            string imageDirectory, outputDirectory;
            LayerInfo chosenResultLayerInfo;
            KeyValuePair<int, int>? range;
            bool visualiseVelocity;
            bool useLabelVelocityLayer;
            bool useRasterVisualization;
            using (var form = new CreateMovieForm(m_structure)) {
                if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK) {
                    return;
                }

                chosenResultLayerInfo = form.SelectedLayer;
                // A layer that is not an IGroupLayer is reported and nothing is exported.
                if (chosenResultLayerInfo.Layer as IGroupLayer == null) {
                    m_appContext.ShowErrorMessage(Resources.NO_GROUP_LAYER_CHOSEN);
                    return;
                }

                range = form.Range;
                resolution = form.Resolution;
                imageDirectory = form.ImageFolderName;
                outputDirectory = form.OutputDirectory;
                visualiseVelocity = form.VisualiseVelocity;
                useLabelVelocityLayer = form.UseLabelVelocityLayer;
                useRasterVisualization = form.UseRasterVisualizationForWaterlevels;
            }

            if (range != null) {
                int min = range.Value.Key;
                if (range.Value.Value <= min) {
                    throw new FogValidationException(Resources.SEQUENCE_FOR_VIDEO_MUST_CONTAIN_AT_LEAST_TWO_IMAGES);
                }
            }

            // This folder is built the same way as in the private export, so answering Yes there
            // leads to its files being deleted.
            string fullImageDirectory = Path.Combine(outputDirectory, imageDirectory + "_images");
            if (Directory.Exists(fullImageDirectory) &&
                m_appContext.ShowMessage(
                    string.Format(Resources.QUESTION_DIRECTORY_EXISTS_OVERWRITE, fullImageDirectory),
                    Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) ==
                DialogResult.No) {
                return;
            }

            ExportImagesForMovie(chosenResultLayerInfo, outputDirectory,
                                 imageDirectory, resolution, range,
                                 visualiseVelocity, useLabelVelocityLayer, useRasterVisualization);
        }

        /// <summary>
        /// Builds the video from a folder of timestep_*.png files chosen in the form. The video and
        /// its log go into the parent of the image folder, named after the form's output name.
        /// </summary>
        public void MakeMovieFromImages() {
            int fps;
            string resultOptions;
            string imageInputDirectory;
            string outputFileName;
            using (var form = new GenerateAnimationForm(m_structure.Project)) {
                if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK) {
                    return;
                }

                fps = form.FrameRate;
                resultOptions = form.Options;
                imageInputDirectory = form.InputDirectory;
                outputFileName = form.OutputFileName;
            }

            if (!Directory.Exists(imageInputDirectory)) {
                m_appContext.ShowErrorMessage(string.Format(Resources.DIRECTORY_DOES_NOT_EXIST,
                                                            "\"" + imageInputDirectory +
                                                            "\""));
                return;
            }

            string mainDirectory = Directory.GetParent(imageInputDirectory).FullName;
            string finalOutputFilename = Path.Combine(mainDirectory, outputFileName + ".avi");
            // Overwriting is confirmed here; ffmpeg's -y flag then replaces the file without
            // asking again.
            if (File.Exists(finalOutputFilename) &&
                m_appContext.ShowMessage(string.Format(Resources.QUESTION_FILE_EXISTS_OVERWRITE,
                                                       finalOutputFilename),
                                         Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning) ==
                DialogResult.No) {
                return;
            }

            // Only top-level files matching timestep_*.png count. Fewer than two throws a
            // validation exception instead of showing a message.
            string[] timesteps = Directory.GetFiles(imageInputDirectory, @"timestep_*.png");
            if (timesteps.Length < 2) {
                throw new FogValidationException(Resources.SEQUENCE_FOR_VIDEO_MUST_CONTAIN_AT_LEAST_TWO_IMAGES);
            }

            // The digit width is taken from the first returned file name, so all frames must share
            // one width, as the export writes them. Example: timestep_007.png has 16 characters;
            // minus 9 for timestep_ and 4 for .png gives 3.
            int numberLength = Path.GetFileName(timesteps[0]).Length - @"timestep_".Length - ".png".Length;
            if (!MakeMovieUsingFfmpeg(mainDirectory, imageInputDirectory, outputFileName, fps, numberLength,
                                      resultOptions)) {
                m_appContext.ShowErrorMessage(Resources.ERROR_MOVIE_GENERATION_FAILED);
            }
        }

        /// <summary>
        /// report_info.xml in the result folder is tried first. If it yields no values, config.xml
        /// is read instead, and the return value tells whether the outputs are valid.
        /// </summary>
        public bool GetReportStartAndPrintInterval(string resultDirectoryPath, out DateTime reportStart,
                                                            out double printInterval) {
            if (ReportInfoReader.GetReportStartAndPrintInterval(Path.Combine(resultDirectoryPath, "report_info.xml"),
                                                                out reportStart, out printInterval)) {
                return true;
            }

            return ControlFileReader.GetReportStartAndPrintInterval(Path.Combine(resultDirectoryPath, "config.xml"),
                                                                    out reportStart, out printInterval);
        }

        /// <summary>
        /// Skips classes that are not geo datasets or already have an equal reference. A failing
        /// schema edit is shown as an info message, and loading continues with the old reference.
        /// </summary>
        private void AlterSpatialReference(IFeatureClass featureClass, ISpatialReference spatialReference) {
            if (!(featureClass is IGeoDataset geoDataset)) {
                return;
            }

            if (geoDataset.SpatialReference.Equals(spatialReference)) {
                return; // already set the values
            }

            try {
                ((IGeoDatasetSchemaEdit) geoDataset).AlterSpatialReference(spatialReference);
            }
            catch (Exception ex) {
                m_appContext.ShowInfoMessage(ex.Message);
            }
        }

        /// <summary>
        /// Reads the integer at /RISURSIM/spatial_reference_code and creates a projected coordinate
        /// system from it. A missing value warns and returns an unknown system; 0 returns an
        /// unknown system without a message; a code the factory rejects warns and returns an
        /// unknown system.
        /// </summary>
        private ISpatialReference GetSpatialReferenceFromPolygFile(string polygFilePath) {
            // With XmlResolver null, external resources referenced by the file are not resolved.
            var polygXmlDoc = new XmlDocument { XmlResolver = null };
            polygXmlDoc.Load(polygFilePath);
            XPathNavigator polygNavigator = polygXmlDoc.CreateNavigator();
            polygNavigator.MoveToRoot();
            int? sridFromXml = XmlTools.GetSingleIntValueFromPath(polygNavigator, "/RISURSIM/spatial_reference_code");
            if (!sridFromXml.HasValue) {
                m_appContext.ShowWarningMessage(string.Format(
                                                    Resources.COORDINATE_SYSTEM_NOT_SPECIFIED,
                                                    polygFilePath));
                return new UnknownCoordinateSystem();
            }

            int srid = sridFromXml.Value;
            if (srid == 0) {
                return new UnknownCoordinateSystem();
            }

            ISpatialReferenceFactory spatRefFactory = new SpatialReferenceEnvironmentClass();
            try {
                return spatRefFactory.CreateProjectedCoordinateSystem(srid);
            }
            catch {
                m_appContext.ShowWarningMessage(string.Format(
                                                    Resources
                                                        .COORDINATE_SYSTEM_NOT_VALID,
                                                    polygFilePath));
                return new UnknownCoordinateSystem();
            }
        }

        /// <summary>
        /// Symbolises a hazard feature class by the unique values 1 to 4 of the given field, as
        /// white, yellow, orange and red fills sharing a 1-wide outline. The layer is added
        /// directly to the map, not to a group. With UseDefaultSymbol false, no symbol is supplied
        /// for other values.
        /// </summary>
        public void LoadFloodHazardMap(IFeatureClass floodHazardFeatureClass, string gefahrenklasseFieldName,
                                       string layerName) {
            IFeatureLayer floodHazardLayer = CartoUtils.CreateFeatureLayer(layerName, floodHazardFeatureClass);

            var floodHazardRenderer = new UniqueValueRenderer();
            floodHazardRenderer.FieldCount = 1;
            floodHazardRenderer.set_Field(0, gefahrenklasseFieldName);
            floodHazardRenderer.UseDefaultSymbol = false;

            ISymbol outline = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1, 0);
            floodHazardRenderer.AddValue("1", string.Empty,
                                         GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid,
                                                                               new RgbColor {
                                                                                   Red = 255,
                                                                                   Green = 255,
                                                                                   Blue = 255
                                                                               }, outline));
            floodHazardRenderer.AddValue("2", string.Empty,
                                         GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid,
                                                                               new RgbColor {
                                                                                   Red = 255,
                                                                                   Green = 255,
                                                                                   Blue = 0
                                                                               }, outline));
            floodHazardRenderer.AddValue("3", string.Empty,
                                         GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid,
                                                                               new RgbColor {
                                                                                   Red = 255,
                                                                                   Green = 165,
                                                                                   Blue = 0
                                                                               }, outline));
            floodHazardRenderer.AddValue("4", string.Empty,
                                         GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid,
                                                                               new RgbColor {
                                                                                   Red = 255,
                                                                                   Green = 0,
                                                                                   Blue = 0
                                                                               }, outline));
            // Each label pairs a severity word with a depth band. The depth limits are only text
            // and play no part in classification.
            floodHazardRenderer.set_Label("1", Resources.LITTLE + " (<10 cm)");
            floodHazardRenderer.set_Label("2", Resources.MODERATE + " (10-30 cm)");
            floodHazardRenderer.set_Label("3", Resources.HIGH + " (30-50 cm)");
            floodHazardRenderer.set_Label("4", Resources.VERY_HIGH + " (>50 cm)");

            ((IGeoFeatureLayer) floodHazardLayer).Renderer = floodHazardRenderer;
            m_mapContext.Map.AddLayer(floodHazardLayer);
        }

        /// <summary>
        /// Looks up an index on fieldName and creates one through the geoprocessor only if none
        /// with fields is found. Failures are logged, not shown, so loading continues without the
        /// index.
        /// </summary>
        private void CreateAttributeIndexIfNotExists(ITable featureClass, string fieldName) {
            try {
                IIndex attribIndex = featureClass.Indexes.FindIndexesByFieldName(fieldName).Next();
                if (attribIndex?.Fields != null && attribIndex.Fields.FieldCount > 0) {
                    return; //index already exists
                }

                var gp = new FogGeoprocessor();
                gp.CreateAttributeIndex((IFeatureClass)featureClass, fieldName);
            }
            catch (Exception e) {
                Evdania.IO.Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// The progress dialog opens only when an index actually has to be built, so data that
        /// already has one loads without it.
        /// </summary>
        private void SetSpatialIndexIfNotAlreadyCreated(IFeatureClass featureClass) {
            if (!m_spatialIndexOptimizer.SpatialIndexNeedsToBeCreated(featureClass)) {
                return;
            }

            using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd)) {
                m_spatialIndexOptimizer.SetSpatialIndex(featureClass, progressBar);
            }
        }
    }
}
