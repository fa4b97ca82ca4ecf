/*
 * Groups pipes into subnetworks and copies the pipes of subnetworks flagged with HasIssue into a
 * new scratch polyline feature class, which it puts on a given layer with one random colour per
 * subnetwork. UpdateSubnetworksLayer drives the work. It filters pipes to those with both manhole
 * ids filled in. GetPipeSubnetworkSet then reads those pipes and folds them into a
 * PipeSubnetworkSet. A second pass over the same filter copies flagged pipes, tagged with a
 * 1-based subnetwork number. ProgressBar and a "Pipe" element in the structure must exist before
 * any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network
{
    public class SubnetworksDetector
    {
        #region Constants

        private const string SUBNETWORKS_FEATURE_CLASS_NAME = "NotConnectedNetwork";
        /// <summary>
        /// Integer field holding the 1-based subnetwork position; the renderer keys its colours on
        /// it.
        /// </summary>
        private const string NETWORK_ID_FIELD_NAME = "NetworkID";

        #endregion

        /// <summary>
        /// Reset to zero on each update and set only when a renderer is applied.
        /// </summary>
        public int SubnetworksCountWithIssue { get; protected set; }
        /// <summary>
        /// Must be assigned before UpdateSubnetworksLayer or GetPipeSubnetworkSet, which use it
        /// without a null check.
        /// </summary>
        public IFogProgressBar ProgressBar { get; set; }

        protected IFogStructure Structure { get; set; }
        protected PipeSubnetworkFactory SubnetworkFactory { get; set; }

        public SubnetworksDetector(IFogStructure structure)
        {
            this.Structure = structure;
            this.SubnetworkFactory = new PipeSubnetworkFactory();
        }

        #region Main Functions

        /// <summary>
        /// Returns true only when at least one subnetwork has an issue and the renderer was built;
        /// only then does the layer get the new feature class and renderer. On false the layer is
        /// unchanged and SubnetworksCountWithIssue stays 0.
        /// </summary>
        public bool UpdateSubnetworksLayer(IGeoFeatureLayer featureLayer)
        {
            SubnetworksCountWithIssue = 0;

            IFogElement pipeElement = this.Structure["Pipe"];
            var idField = pipeElement.Fields.IDField;

            IQueryFilter queryFilter = this.CreatePipeQueryFilter();
            IFeatureClass pipeFeatureClass = pipeElement.ESRIFeatureClass;
            // The total is three steps per pipe: reading, grouping and copying; the copy loop
            // steps only for copied pipes.
            this.ProgressBar.Initialize(FOG.Common.Properties.Resources.MESSAGE_LOOKING_FOR_SINGLE_CONNECTED_NETWORKS, 3 * GdbUtils.GetFeatureCount(pipeFeatureClass, queryFilter));

            // The set is complete before the copy pass, so subnetwork positions, and the NetworkID
            // values taken from them, stay fixed while rows are written.
            PipeSubnetworkSet subnetworkSet = GetPipeSubnetworkSet();

            queryFilter.SubFields = FOGCursor.MakeFieldsList(pipeElement, true, true, new [] { "PipeID" });

            using (var pipeFOGCursor = FOGCursor.MakeSearchCursor(pipeFeatureClass, queryFilter, true))
            {
                this.ProgressBar.Message = FOG.Common.Properties.Resources.MESSAGE_CREATING_SUBNETWORKS_LAYERS;
                IFeatureClass networksFeatureClass = CreateSubnetworksFeatureClass();

                using (var insertCursor = FOGCursor.MakeInsertCursor(networksFeatureClass, true))
                {
                    // One buffer serves every insert; each row overwrites both attributes and the
                    // shape.
                    IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(networksFeatureClass);

                    int pipeIdIndex = networksFeatureClass.FindField(idField.ESRIName);
                    int networkIdIndex = networksFeatureClass.FindField(NETWORK_ID_FIELD_NAME);

                    foreach (var pipeFeature in pipeFOGCursor.Features)
                    {
                        string pipeId = pipeElement.GetRowValue<string>(pipeFeature, "PipeID");
                        // Both passes use the same filter, so each OID here was added to the set;
                        // FindIndex would give -1 for an unknown OID.
                        int index = subnetworkSet.GetIndexOfPipe(pipeFeature.OID);
                        if (subnetworkSet.Subnetworks[index].HasIssue)
                        {
                            GdbUtils.SetRowValue(buffer, pipeIdIndex, pipeId);
                            // Position plus one: the subnetwork at index 0 becomes NetworkID 1.
                            GdbUtils.SetRowValue(buffer, networkIdIndex, index + 1);
                            buffer.Shape = pipeFeature.ShapeCopy;
                            insertCursor.InsertFeature(buffer);
                            this.ProgressBar.Step();
                        }
                    }

                }

                this.ProgressBar.Message = FOG.Common.Properties.Resources.MESSAGE_CREATING_SYMBOLOGY_RENDER;
                // Same plus-one numbering as the copy loop, so renderer values match NetworkID;
                // flagged positions 1 and 3 give [2, 4].
                var issueIndexes = new List<int>();
                for (int i = 0; i < subnetworkSet.Subnetworks.Count; ++i)
                    if (subnetworkSet.Subnetworks[i].HasIssue)
                        issueIndexes.Add(i + 1);

                int issueCount = issueIndexes.Count;
                if (issueCount < 1)
                    return false;

                IFeatureRenderer tempRenderer = CreateSubnetworksRenderer(issueIndexes.ToArray());
                // Null means the colour ramp could not be built, and the method falls through to
                // return false.
                if (tempRenderer != null)
                {
                    featureLayer.Renderer = tempRenderer;
                    featureLayer.FeatureClass = networksFeatureClass;
                    if (issueCount > 0)
                        SubnetworksCountWithIssue = issueCount;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Keeps pipes whose FromManholeID and ToManholeID are both non-null and non-empty, ANDed
        /// with additionalQuery when given, and returns PipeID plus both manhole ids.
        /// </summary>
        private IQueryFilter CreatePipeQueryFilter(string additionalQuery = null)
        {
            IFogElement pipeElement = this.Structure["Pipe"];

            var fromManholeIdField = pipeElement.Fields["FromManholeID"];
            var toManholeIdField = pipeElement.Fields["ToManholeID"];

            // The length function name comes from the workspace's SQL syntax, so the clause suits
            // its database.
            string subString = ((ISQLSyntax)pipeElement.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
            string queryString = $"({fromManholeIdField.ESRIName} IS NOT NULL) AND ({subString}({fromManholeIdField.ESRIName})>0) AND ({toManholeIdField.ESRIName} IS NOT NULL) AND ({subString}({toManholeIdField.ESRIName})>0)";
            if (additionalQuery != null)
                queryString = FOG.Common.ArcGisSystem.FogQueryConstructor.And(queryString, additionalQuery);

            return GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(pipeElement, true, false, new[] { "PipeID", "FromManholeID", "ToManholeID" }), queryString);
        }

        /// <summary>
        /// Steps the progress bar twice per pipe: once while reading and once while adding to the
        /// set.
        /// </summary>
        protected PipeSubnetworkSet GetPipeSubnetworkSet(string additionalQuery = null)
        {
            IFogElement pipeElement = this.Structure["Pipe"];

            IQueryFilter queryFilter = this.CreatePipeQueryFilter(additionalQuery);
            IFeatureClass pipeFeatureClass = pipeElement.ESRIFeatureClass;
            this.ProgressBar.Initialize(FOG.Common.Properties.Resources.MESSAGE_LOOKING_FOR_SINGLE_CONNECTED_NETWORKS, 3 * GdbUtils.GetFeatureCount(pipeFeatureClass, queryFilter));

            var validPipes = CollectAllValidPipes(pipeElement, queryFilter);
            PipeSubnetworkSet set = new PipeSubnetworkSet(this.SubnetworkFactory);
            foreach (var pipe in validPipes)
            {
                set.Add(pipe);
                this.ProgressBar.Step();
            }

            // Runs after every pipe is placed, so each subnetwork is evaluated on its final
            // membership after all merges.
            foreach (PipeSubnetwork subnetwork in set.Subnetworks)
                subnetwork.UpdateVisibilityState();

            return set;
        }

        /// <summary>
        /// Reads all rows into a list first, so the cursor is disposed before grouping starts.
        /// </summary>
        private IEnumerable<NetworkPipe> CollectAllValidPipes(IFogElement pipeElement, IQueryFilter pipeQueryFilter)
        {
            List<NetworkPipe> pipes = new List<NetworkPipe>();
            using (var pipesCursor = FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, pipeQueryFilter, true))
            {
                this.ProgressBar.Message = FOG.Common.Properties.Resources.MESSAGE_PIPE_PROCESSING;
                foreach (var pipeDataRow in pipesCursor.Rows)
                {
                    string pipeId = pipeElement.GetRowValue<string>(pipeDataRow, "PipeID");
                    string fromManholeId = pipeElement.GetRowValue<string>(pipeDataRow, "FromManholeID");
                    string toManholeId = pipeElement.GetRowValue<string>(pipeDataRow, "ToManholeID");
                    NetworkPipe pipe = new NetworkPipe(pipeId, pipeDataRow.OID, fromManholeId, toManholeId);
                    pipes.Add(pipe);
                    this.ProgressBar.Step();
                }
            }
            return pipes;
        }

        private IFeatureClass CreateSubnetworksFeatureClass()
        {
            IFogElement pipeElement = this.Structure["Pipe"];
            var pipeIdField = pipeElement.Fields["PipeID"];

            // Each call creates a new scratch workspace, so repeated updates do not collide on the
            // feature class name.
            var workspace = ((IScratchWorkspaceFactory)FOG.Common.ArcGisSystem.WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory()).CreateNewScratchWorkspace();
            // Uses the pipes' spatial reference, so copied shapes keep their coordinates.
            var networksFeatureClass = GdbUtils.CreateFeatureClass(workspace, SUBNETWORKS_FEATURE_CLASS_NAME, esriGeometryType.esriGeometryPolyline, ((IGeoDataset)pipeElement.ESRIFeatureClass).SpatialReference);

            // Adds a 40-character string column named after the pipe id field, then the integer
            // NetworkID column.
            GdbUtils.CreateAndAddField((ITable)networksFeatureClass, pipeIdField.ESRIName, pipeIdField.ESRIField.AliasName, esriFieldType.esriFieldTypeString, 40, "", false);
            GdbUtils.CreateAndAddField((ITable)networksFeatureClass, NETWORK_ID_FIELD_NAME, NETWORK_ID_FIELD_NAME, esriFieldType.esriFieldTypeInteger, 4, 0, false);

            if (networksFeatureClass == null)
                throw new Exception("Failed to create temporary feature class");

            return networksFeatureClass;
        }

        /// <summary>
        /// Builds a unique-value renderer on NetworkID with one solid line of width 3 per id,
        /// coloured from a random ramp sized to the id count; returns null when the ramp fails.
        /// </summary>
        private IFeatureRenderer CreateSubnetworksRenderer(int[] partIds)
        {
            IUniqueValueRenderer uvrenderer = new UniqueValueRenderer();
            uvrenderer.RemoveAllValues();
            uvrenderer.DefaultLabel = "DefaultLabel";
            uvrenderer.DefaultSymbol = null;
            uvrenderer.FieldCount = 1;
            uvrenderer.set_Field(0, NETWORK_ID_FIELD_NAME);
            // With the default symbol off, only features whose NetworkID was added as a value get
            // a symbol.
            uvrenderer.UseDefaultSymbol = false;
            uvrenderer.ColorScheme = "Basic Random";

            IColorRamp colorRamp = new RandomColorRampClass();
            colorRamp.Size = partIds.Length;
            bool ok;
            colorRamp.CreateRamp(out ok);
            if (!ok)
                return null;

            IEnumColors colors = colorRamp.Colors;
            colors.Reset();
            foreach (var id in partIds)
            {
                var color = colors.Next();
                var symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 3, color.RGB);
                // The ramp was sized to partIds, so Next yields one colour per id; each label
                // comes from SUBNETWORK_TEMPLATE formatted with the id.
                uvrenderer.AddValue(id.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, symbol);
                uvrenderer.set_Label(id.ToString(System.Globalization.CultureInfo.CurrentCulture), string.Format(FOG.Common.Properties.Resources.SUBNETWORK_TEMPLATE, id));
            }
            return (IFeatureRenderer)uvrenderer;
        }

        #endregion

        #region Helpers

        // Class that keep track and update all mulitconnected subnetworks
        protected class PipeSubnetworkSet
        {
            #region Properties

            /// <summary>
            /// List order sets NetworkID numbering; merges remove entries and shift later positions
            /// down.
            /// </summary>
            public List<PipeSubnetwork> Subnetworks { get; private set; }
            public PipeSubnetworkFactory SubnetworkFactory { get; private set; }

            #endregion

            public PipeSubnetworkSet(PipeSubnetworkFactory pipeSubnetworkFactory)
            {
                this.SubnetworkFactory = pipeSubnetworkFactory;
                this.Subnetworks = new List<PipeSubnetwork>();
            }

            /// <summary>
            /// Finds every subnetwork IsConnectedToPipe accepts: none starts a new subnetwork, one
            /// takes the pipe, several merge into the first. A pipe touching positions 1 and 3
            /// joins position 1, which absorbs position 3, and the list shrinks by one.
            /// </summary>
            public void Add(NetworkPipe pipe)
            {
                List<PipeSubnetwork> pipeNetworks = this.Subnetworks.Where(subnetwork => subnetwork.IsConnectedToPipe(pipe)).ToList();
                if (pipeNetworks.Count == 0)
                {
                    PipeSubnetwork newSubnetwork = this.SubnetworkFactory.CreatePipeSubnetwork();
                    newSubnetwork.Add(pipe);
                    this.Subnetworks.Add(newSubnetwork);
                }
                else if (pipeNetworks.Count == 1)
                {
                    pipeNetworks[0].Add(pipe);
                }
                else if (pipeNetworks.Count > 1)
                {
                    PipeSubnetwork firstSubnetwork = pipeNetworks[0];
                    firstSubnetwork.Add(pipe);

                    // Transfer Objects from the other cluster(s) to the first one and delete the emptied cluster(s)
                    for (int i = 1; i < pipeNetworks.Count; ++i)
                    {
                        firstSubnetwork.AddSubnetwork(pipeNetworks[i]);
                        this.Subnetworks.Remove(pipeNetworks[i]);
                    }
                }
            }

            /// <summary>
            /// Linear search for the first subnetwork containing the OID; -1 when none does.
            /// </summary>
            public int GetIndexOfPipe(int oid)
            {
                return this.Subnetworks.FindIndex(subnetwork => subnetwork.ContainsPipe(oid));
            }
        }

        #endregion
    }
}
