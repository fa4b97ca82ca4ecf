/*
 * Asks the user for a 2D model and which coupling kinds to check (manholes, outlets, inlets), then
 * builds one result layer per chosen kind. For each kind a reader maps coupling object names to
 * mesh triangle IDs, each object's elevation is looked up in the manhole element, and each
 * triangle's Z from the model's "Topo" feature class is compared with it. Results are written as
 * polygon features with deviation fields to a scratch workspace, symbolised by class breaks and
 * put in a temporary group layer. Progress shares and layer creation both follow the order
 * manholes, outlets, inlets, and the share index depends on that shared order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
    public class ElevationConsistencyVisualizer
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        /// <summary>
        /// Created once per run in CreateVisualizationLayers before any layer is built; every
        /// result feature class of that run is written into it.
        /// </summary>
        private IWorkspace m_scratchWorkspace;

        /// <summary>
        /// DEVIATION_FIELD holds the signed value triangle Z minus coupling node Z, and this field
        /// holds its absolute value; CreateSymbology picks one of the two depending on inlet mode.
        /// </summary>
        private const string DEVIATION_FIELD_ABS = "Betrag_der_Abweichung";
        private const string DEVIATION_FIELD = "Abweichung";
        private const string COUPLING_NODE_NAME_FIELD = "Kopplungsknoten";
        private const string COUPLING_NODE_ELEVATION_FIELD = "Hoehe_Kopplungsknoten";
        private const string CELL_ELEVATION_FIELD = "Hoehe_Zelle";

        public ElevationConsistencyVisualizer(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void VisualizeElevationConsistency()
        {
            // These defaults are only replaced when the dialog closes with OK; any other result
            // returns before anything is created.
            string modelName = null;
            bool checkManholes = true;
            bool checkOutlets = true;
            bool checkInlets = true;

            using (var sequenceInputView = new ElevationConsistencyVisualizerForm(m_structure.Project))
            {
                if (sequenceInputView.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                    return;
                modelName = sequenceInputView.ModelName;
                checkManholes = sequenceInputView.CheckManholes;
                checkOutlets = sequenceInputView.CheckOutlets;
                checkInlets = sequenceInputView.CheckInlets;
            }

            // The progress dialog is disposed as soon as all layers have been built.
            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                this.CreateVisualizationLayers(modelName, checkManholes, checkOutlets, checkInlets, progressBar);
        }

        private void CreateVisualizationLayers (string modelName, bool checkManholes, bool checkOutlets, bool checkInlets, IFogProgressBar progressBar)
        {
            // One weight per selected kind, in the same order as the layer blocks below, so each
            // kind gets a share of the bar proportional to its object count.
            var progShares = new List<int>();
            if (checkManholes)
                progShares.Add(GetCouplingManholeCount());
            if (checkOutlets)
                progShares.Add(GetCouplingOutletCount());
            if (checkInlets)
                progShares.Add(GetInletCount());

            progressBar.PrepareWeightedTaskSharing(progShares.ToArray());

            // The model lives in a folder named after the model with a ".model" suffix inside the
            // project's 2D workspace; the readers and the Model2D.gdb lookup resolve their files
            // relative to it.
            string modelDirPath = Path.Combine(m_structure.Project.GetWorkspace2D(), modelName + ".model");
            m_scratchWorkspace = (IWorkspace) new FileScratchWorkspaceProvider().CreateWorkspace();

            IFeatureLayer manholeResultFeatureLayer = null;
            IFeatureLayer outletResultFeatureLayer = null;
            IFeatureLayer inletResultFeatureLayer = null;
            // Starts at -1 and is pre-incremented, so the first selected kind reads share 0; e.g.
            // with only outlets and inlets chosen, outlets use progShares[0] and inlets
            // progShares[1].
            int progShareIndex = -1;
            if (checkManholes)
            {
                using (var pb = progressBar.CreateShareCoverer())
                    manholeResultFeatureLayer = CreateVisualizationLayer(modelDirPath, new CouplingManholesFileReader(), "SurfaceLevel", "Kopplungsschacht", m_structure["Manhole"].DisplayName, pb, progShares[++progShareIndex]);
            }
            if (checkOutlets)
            {
                using (var pb = progressBar.CreateShareCoverer())
                    outletResultFeatureLayer = CreateVisualizationLayer(modelDirPath, new OutletFileReader(), "BottomLevel", "GekoppelterAuslass", m_structure["Outlet"].DisplayName, pb, progShares[++progShareIndex]);
            }
            if (checkInlets)
            {
                using (var pb = progressBar.CreateShareCoverer())
                    inletResultFeatureLayer = CreateVisualizationLayer(modelDirPath, new InletFileReader(), null, "Strassenablauf", m_structure["Inlets"].DisplayName, pb, progShares[++progShareIndex]);
            }

            // A layer is null when its reader found no triangles, so this message appears only if
            // none of the chosen kinds produced any.
            if (manholeResultFeatureLayer == null && outletResultFeatureLayer == null && inletResultFeatureLayer == null)
            {
                m_appContext.ShowInfoMessage(Resources.NO_ELEVATION_CHECK_RESULTS);
                return;
            }
            // An existing temporary group is reused and only extended; only a newly created group
            // is added to the focus map.
            string temporaryGroupLayerName = m_structure.Network.TemporaryGroupLayer;
            IGroupLayer temporaryGroupLayer = m_appContext.DefaultMapContext.FindGroupLayer(temporaryGroupLayerName);
            bool mustAddGroupToMap = temporaryGroupLayer == null;
            if (temporaryGroupLayer == null)
                temporaryGroupLayer = CartoUtils.CreateGroupLayer(temporaryGroupLayerName, true, true);
            if (manholeResultFeatureLayer != null)
                temporaryGroupLayer.Add(manholeResultFeatureLayer);
            if (outletResultFeatureLayer != null)
                temporaryGroupLayer.Add(outletResultFeatureLayer);
            if (inletResultFeatureLayer != null)
                temporaryGroupLayer.Add(inletResultFeatureLayer);
            if (mustAddGroupToMap)
                m_appContext.FocusMap.AddLayer(temporaryGroupLayer);
            // Refreshes the table of contents and the active view so the new layers appear at
            // once.
            var mxDocument = (IMxDocument) m_structure.Application.Document;
            mxDocument.UpdateContents();
            mxDocument.ActivatedView.Refresh();
        }

        /// <summary>
        /// Returns null when no triangles are mapped; otherwise a layer over a new scratch feature
        /// class with one polygon per (coupling object, triangle) pair.
        /// </summary>
        private IFeatureLayer CreateVisualizationLayer(string modelDirPath, ExchangeNodeFileReader reader, string elevationFieldName, string resultFeatureClassName, string layerName, IFogProgressBar progressBar, int couplingNodeCount)
        {
            // The progress budget is four steps per coupling object, covering file lines, element
            // rows, triangle pairs and inserted features.
            int steps = 4 * couplingNodeCount;
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, steps);

            Dictionary<string, HashSet<int>> triangleIndicesByCouplingObject = reader.GetTriangleIndicesByCouplingObjectMapping(modelDirPath, progressBar);
            // The union of all triangle IDs is used to fetch each triangle only once, even when
            // several coupling objects share it.
            var allTriangleIds = new HashSet<int>();
            foreach (HashSet<int> node in triangleIndicesByCouplingObject.Values)
                allTriangleIds.UnionWith(node);
            if (!allTriangleIds.Any())
                return null;
            string[]                      couplingNodeNames      = triangleIndicesByCouplingObject.Keys.ToArray();
            IFogElement                   manholes               = m_structure["Manhole"];
            Dictionary<string, double>    nodeElevationsByName;
            bool                          isInletMode            = elevationFieldName == null;
            if (!isInletMode)
            {
                nodeElevationsByName = GetElevationByName(manholes, elevationFieldName, couplingNodeNames, progressBar);
            }
            else
            {
                string[] connectedObjectNames;
                // Inlets take the BottomLevel of the manhole they connect to, e.g. inlet I1
                // connected to manhole M5 with BottomLevel 101.2 is compared at 101.2; a connected
                // manhole with no row in the element makes the lookup throw KeyNotFoundException.
                Dictionary<string, string> connectedManholesByInletName = ((InletFileReader) reader).GetManholeConnectionsForInlets(modelDirPath, out connectedObjectNames);
                Dictionary<string, double> connectedObjectElevationsByName = GetElevationByName(manholes, "BottomLevel", connectedObjectNames, progressBar);
                nodeElevationsByName = new Dictionary<string, double>();
                foreach (string inletName in connectedManholesByInletName.Keys)
                {
                    string connectedManholeName = connectedManholesByInletName[inletName];
                    double elevation = connectedObjectElevationsByName[connectedManholeName];
                    nodeElevationsByName[inletName] = elevation;
                }
            }

            // Only triangles whose ID is in the union are read from the model's "Topo" class,
            // using its ID and Z columns.
            var workspace = GdbUtils.OpenWorkspaceFromFile(Path.Combine(modelDirPath, "Model2D.gdb"), WorkspaceType.MdbOrGdb);
            IFeatureClass triangleFeatureClass  = GdbUtils.OpenFeatureClassFromWorkspace(workspace, "Topo");
            string        triangleFilterByIds   = FogQueryConstructor.FieldInList("ID", allTriangleIds);
            IQueryFilter  triangleQueryFilter   = GdbUtils.CreateQueryFilter(string.Empty, triangleFilterByIds);
            int           triangleIdColIndex    = triangleFeatureClass.FindField("ID");
            int           triangleZIndex        = triangleFeatureClass.FindField("Z");

            var allTriangleInfos = new Dictionary<int, TriangleInfo>();
            using (var fc = FOGCursor.MakeSearchCursor(triangleFeatureClass, triangleQueryFilter, true))
            {
                foreach (IFeature feature in fc.Features)
                {
                    int triangleId = (int) GdbUtils.GetRowValue(feature, triangleIdColIndex);
                    double triangleZ = (double) GdbUtils.GetRowValue(feature, triangleZIndex);
                    // ShapeCopy keeps a geometry that outlives the cursor; a duplicate triangle ID
                    // in Topo would make Add throw.
                    allTriangleInfos.Add(triangleId, new TriangleInfo { Shape = feature.ShapeCopy, TriangleZ = triangleZ });
                }
            }

            // A triangle shared by two coupling objects yields two results; Clone gives each its
            // own record so the node fields don't overwrite each other.
            var resultTriangleInfos = new List<TriangleInfo>();
            foreach (string couplingObjectName in couplingNodeNames)
            {
                // Every coupling name from the reader needs an elevation entry here, or the lookup
                // throws KeyNotFoundException.
                double nodeElevation = nodeElevationsByName[couplingObjectName];
                foreach (int triangleId in triangleIndicesByCouplingObject[couplingObjectName])
                {
                    progressBar.Step();
                    TriangleInfo triangleInfo = allTriangleInfos[triangleId].Clone();
                    triangleInfo.CouplingNodeName = couplingObjectName;
                    triangleInfo.CouplingNodeZ = nodeElevation;
                    // Positive when the cell lies above the node, e.g. triangle Z 100.25 minus
                    // node 100.10 gives +0.15.
                    triangleInfo.Deviation = triangleInfo.TriangleZ - triangleInfo.CouplingNodeZ;
                    resultTriangleInfos.Add(triangleInfo);
                }
            }

            IFeatureClass triangleFeatureClassWithDevData = CreateResultFeatureClass(m_scratchWorkspace, resultFeatureClassName, ((IGeoDataset) triangleFeatureClass).SpatialReference, resultTriangleInfos, progressBar);

            //create feature layer from feature class
            IFeatureLayer featureLayer = CartoUtils.CreateFeatureLayer(layerName, triangleFeatureClassWithDevData);
            CreateSymbology(featureLayer, isInletMode);
            return featureLayer;
        }

        /// <summary>
        /// Maps ID-field values to the given elevation field for the element rows whose ID is in
        /// names; a null elevation becomes 0, the first row of a duplicate name wins, and names
        /// with no row are simply absent.
        /// </summary>
        private Dictionary<string, double> GetElevationByName(IFogElement element, string elevationFieldName, string[] names, IFogProgressBar progressBar)
        {
            var nameElevationMap = new Dictionary<string, double>();
            string filter = FogQueryConstructor.IdFieldInList(element, element.Fields.IDField.InternalName, names);
            IQueryFilter nodeQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, filter);
            using (var nodeInformationCursor = FOGCursor.MakeSearchCursor(element, nodeQueryFilter, true))
            {
                foreach (IRow nodeRow in nodeInformationCursor.Rows)
                {
                    progressBar.Step();
                    string nodeName = element.GetRowValue<string>(nodeRow, element.Fields.IDField.InternalName);
                    double elevation = element.GetNullableRowValue<double>(nodeRow, elevationFieldName) ?? 0;
                    if (!nameElevationMap.ContainsKey(nodeName))
                        nameElevationMap.Add(nodeName, elevation);
                }
            }
            return nameElevationMap;
        }

        /// <summary>
        /// Creates a polygon feature class with coupling name, both elevations, signed and absolute
        /// deviation, and inserts one feature per TriangleInfo through a single reused buffer.
        /// </summary>
        private IFeatureClass CreateResultFeatureClass(IWorkspace workspace, string name, ISpatialReference spatialReference, List<TriangleInfo> triangleInfos, IFogProgressBar progressBar)
        {
            var fields = new List<IField>();
            fields.Add(GdbUtils.CreateField(COUPLING_NODE_NAME_FIELD, Resources.COUPLING_NODE, esriFieldType.esriFieldTypeString));
            fields.Add(GdbUtils.CreateField(COUPLING_NODE_ELEVATION_FIELD, Resources.COUPLING_NODE_ELEVATION));
            fields.Add(GdbUtils.CreateField(CELL_ELEVATION_FIELD, Resources.CELL_ELEVATION));
            fields.Add(GdbUtils.CreateField(DEVIATION_FIELD, Resources.DEVIATION));
            fields.Add(GdbUtils.CreateField(DEVIATION_FIELD_ABS, Resources.DEVIATION_ABSOLUTE));
            IFeatureClass featureClass = GdbUtils.CreateFeatureClass(workspace, name, esriGeometryType.esriGeometryPolygon, spatialReference, fields);
            int fieldIndexCouplingName = featureClass.FindField(COUPLING_NODE_NAME_FIELD);
            int fieldIndexCouplingElevation = featureClass.FindField(COUPLING_NODE_ELEVATION_FIELD);
            int fieldIndexCellElevation = featureClass.FindField(CELL_ELEVATION_FIELD);
            int fieldIndexDeviation = featureClass.FindField(DEVIATION_FIELD);
            int fieldIndexDeviationAbs = featureClass.FindField(DEVIATION_FIELD_ABS);
            using (var cursor = FOGCursor.MakeInsertCursor(featureClass, true))
            {
                IFeatureBuffer featureBuffer = featureClass.CreateFeatureBuffer();
                foreach (TriangleInfo triangleInfo in triangleInfos)
                {
                    progressBar.Step();
                    var sourcePolygon = (IPointCollection) triangleInfo.Shape;
                    var targetPolygonPoints = new List<IPoint>();
                    for (int i = 0; i < sourcePolygon.PointCount; i++)
                    {
                        // Each vertex is cloned and the polygon rebuilt from the copies, so the
                        // inserted shape shares no point objects with the source triangle.
                        var point = (IPoint) ((IClone) sourcePolygon.Point[i]).Clone();
                        targetPolygonPoints.Add(point);
                    }
                    featureBuffer.Shape = targetPolygonPoints.CreatePolygon();
                    GdbUtils.SetRowValue(featureBuffer, fieldIndexCouplingName, triangleInfo.CouplingNodeName);
                    GdbUtils.SetRowValue(featureBuffer, fieldIndexCouplingElevation, triangleInfo.CouplingNodeZ);
                    GdbUtils.SetRowValue(featureBuffer, fieldIndexCellElevation, triangleInfo.TriangleZ);
                    GdbUtils.SetRowValue(featureBuffer, fieldIndexDeviation, triangleInfo.Deviation);
                    GdbUtils.SetRowValue(featureBuffer, fieldIndexDeviationAbs, Math.Abs(triangleInfo.Deviation));
                    cursor.InsertFeature(featureBuffer);
                }
            }

            return featureClass;
        }

        /// <summary>
        /// Inlet layers are classified by signed deviation, other layers by absolute deviation.
        /// </summary>
        private void CreateSymbology(IFeatureLayer featureLayer, bool inletMode)
        {
            var classBreakColorMapping = CreateClassBreakColorMapping(inletMode);
            GraphicalUtils.AssignDefinedClassBreaksToLayer(ref featureLayer, inletMode ? DEVIATION_FIELD : DEVIATION_FIELD_ABS, classBreakColorMapping, true);
        }

        /// <summary>
        /// Keys are break values above MinimumBreak. Absolute mode: up to 0.03 green, 0.1 yellow,
        /// 0.3 orange, above red, so |0.15| is orange. Inlet mode: below -0.3 red, to -0.1 orange,
        /// to 0 yellow, above 0 green.
        /// </summary>
        private ClassBreakColorMapping CreateClassBreakColorMapping (bool inletMode)
        {
            var result = new ClassBreakColorMapping { MinimumBreak = inletMode ? -10000d : 0 };
            Dictionary<double, Color> breaks;
            if (!inletMode)
            {
                breaks = new Dictionary<double, Color>();
                breaks.Add(0.03d, Color.Green);
                breaks.Add(0.100d, Color.Yellow);
                breaks.Add(0.300d, Color.Orange);
                breaks.Add(10000d, Color.Red);
            }
            else
            {
                breaks = new Dictionary<double, Color>();
                breaks.Add(-0.300d, Color.Red);
                breaks.Add(-0.100d, Color.Orange);
                breaks.Add(0, Color.Yellow);
                breaks.Add(10000d, Color.Green);
            }
            foreach (KeyValuePair<double, Color> snippet in breaks)
            {
                result.Relation.Add(new ClassBreakColorRelation {ClassBreak = snippet.Key, Color = Convert(snippet.Value)});
            }
            return result;
        }

        /// <summary>
        /// Copies only the red, green and blue channels into an ArcObjects RGB colour; alpha is
        /// dropped.
        /// </summary>
        private IColor Convert (Color systemColor)
        {
            var arcColor = new RgbColorClass();
            arcColor.Red   = systemColor.R;
            arcColor.Green = systemColor.G;
            arcColor.Blue  = systemColor.B;
            return arcColor;
        }

        /// <summary>
        /// Counts all inlet features, used only as a progress weight.
        /// </summary>
        private int GetInletCount()
        {
            return m_structure["Inlets"].FeatureCount;
        }

        /// <summary>
        /// Counts manholes flagged as 2D couplings whose Outlet flag is not true, the complement of
        /// GetCouplingOutletCount.
        /// </summary>
        private int GetCouplingManholeCount()
        {
            IFogElement manholes = m_structure["Manhole"];
            string notOutlet = FogQueryConstructor.Not(FogQueryConstructor.FieldIsTrue(manholes, "Outlet"));
            string isCoupling = FogQueryConstructor.FieldIsTrue(manholes, "Coupling2D");
            string where = FogQueryConstructor.And(isCoupling, notOutlet);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, where);
            return manholes.ESRIFeatureClass.FeatureCount(filter);
        }

        /// <summary>
        /// Counts manholes flagged both as 2D couplings and as outlets.
        /// </summary>
        private int GetCouplingOutletCount()
        {
            IFogElement manholes = m_structure["Manhole"];
            string isOutlet = FogQueryConstructor.FieldIsTrue(manholes, "Outlet");
            string isCoupling = FogQueryConstructor.FieldIsTrue(manholes, "Coupling2D");
            string where = FogQueryConstructor.And(isCoupling, isOutlet);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, where);
            return manholes.ESRIFeatureClass.FeatureCount(filter);
        }

        /// <summary>
        /// Holds one triangle's geometry and Z with the coupling node it is compared against; Clone
        /// copies the values but shares the Shape reference.
        /// </summary>
        private class TriangleInfo
        {
            public string CouplingNodeName { get; set; }

            public double TriangleZ { get; set; }

            public double CouplingNodeZ { get; set; }

            public double Deviation { get; set; }

            public IGeometry Shape { get; set; }

            public TriangleInfo Clone()
            {
                return new TriangleInfo { CouplingNodeName = CouplingNodeName, TriangleZ = TriangleZ, CouplingNodeZ = CouplingNodeZ, Deviation = Deviation, Shape = Shape };
            }
        }
    }
}
