/*
 * Selects in the map the pipes and manholes reached by walking a pipe network upstream or
 * downstream from one start pipe, or hands a whole-subnetwork request to FogSubnetworkSelector.
 * For a directional trace, every Pipe row is read into an in-memory Network, with each pipe
 * indexed under one of its end manholes. Pipes tied to line-type associated features are then
 * flagged as structures, and when StopOnStructure is set those pipes are dropped and structure
 * manholes are recorded. A recursive walk fills a NetworkSelection with pipe OIDs and manhole IDs.
 * The manhole IDs, minus those referenced by associated line features, are turned into OIDs, and
 * both layers' selections are set or combined according to SelectionCombinationMethod; Parameters
 * and Structure must be set before Select is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Utilities.Mapping;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;

namespace FOG.Project.Network.Selection
{
    public class FogAboveBelowSelector
    {
        /// <summary>
        /// Factory hook: every pipe read in CollectAllPipes is created here, so an override can
        /// return a derived Pipe carrying extra state.
        /// </summary>
        protected virtual Pipe GetNewPipe()
        {
            return new Pipe();
        }
        /// <summary>
        /// Factory hook used by GetPipesNodes for the network that holds all pipes during one
        /// trace.
        /// </summary>
        protected virtual Network GetNewNetwork()
        {
            return new Network();
        }
        /// <summary>
        /// Runs after the network is built and structure pipes are marked; structure manholes must
        /// be collected before the walk, because ManholeIsExcluded consults them during FindRoute.
        /// </summary>
        protected virtual void ExcludeAccordingParameters(Network network)
        {
            if (Parameters.StopOnStructure)
            {
                // ExcludeStructures removes the pipes flagged by FindPipeStructures from the
                // per-manhole lists, so the walk never enters them; the start pipe itself is still
                // selected even if flagged, because FindRoute records it directly.
                CollectManholeStructures(network);
                network.ExcludeStructures();
            }
        }

        /// <summary>
        /// Checked by FindRoute for each manhole reached; a true result stops the walk there,
        /// leaving the pipe that led to the manhole selected but the manhole itself unselected.
        /// </summary>
        protected virtual bool ManholeIsExcluded(Network network, string manholeId)
        {
            return Parameters.StopOnStructure && network.IsStructureManhole(manholeId);
        }

        /// <summary>
        /// Called for every trace regardless of StopOnStructure, so IsStructure flags are set
        /// before exclusion, and the DoCostomActionForPipeWithStructure hook runs even when nothing
        /// is excluded.
        /// </summary>
        protected virtual void MarkPipeProperties(Network network)
        {
            FindPipeStructures(network);
        }

        /// <summary>
        /// Must be non-null, which Validate checks; StartPipeOid must be zero or more.
        /// </summary>
        public FogAboveBelowSelectionParameters Parameters { get; set; }
        public IFogStructure Structure { get; set; }
        /// <summary>
        /// Decides whether the new pipe and manhole selections replace or combine with each layer's
        /// current selection; see SelectFeaturesInMap.
        /// </summary>
        public esriSelectionResultEnum SelectionCombinationMethod { get; set; }

        /// <summary>
        /// Tracing finishes fully before any map selection changes, so a validation exception
        /// leaves the map untouched.
        /// </summary>
        public void Select()
        {
            var selection = FindSelectionComponents(); 
            SelectInMap(selection);
        }

        /// <summary>
        /// For the upstream trace, pipes are indexed by ToManholeID and the walk leaves each pipe
        /// through FromManholeID, so at each manhole it finds the pipes ending there; the
        /// downstream trace swaps the two. Example: start pipe P1 runs from M2 to M1 and P2 from M3
        /// to M2; going above, P1 leads to M2, whose index holds P2 because its ToManholeID is M2,
        /// and P2 leads on to M3.
        /// </summary>
        private NetworkSelection FindSelectionComponents()
        {
            Validate();
            // A negative OID means no start pipe was chosen; an OID that matches no row is caught
            // later, when StartPipe stays null.
            if (Parameters.StartPipeOid < 0)
            {
                throw new FogValidationException(Resources.ERROR_PIPE_IS_NOT_SELECTED);
            }
            NetworkSelection selection;
            if (!Parameters.SelectEntireSubnetwork)
            {
                if (Parameters.IsAboveDirectionSelected)
                {
                    selection = DoSelectAboveBelowPipes(
                        pipe => pipe.FromManholeID,
                        pipe => pipe.ToManholeID
                        );

                }
                else
                {
                    selection = DoSelectAboveBelowPipes(
                        pipe => pipe.ToManholeID,
                        pipe => pipe.FromManholeID
                        );
                }
            }
            else
            {
                // The whole-subnetwork case skips this class's in-memory trace and returns
                // whatever FogSubnetworkSelector finds.
                var subnetworkSelector = new FogSubnetworkSelector(Structure);
                selection = subnetworkSelector.FindSelectionComponents(Parameters.StartPipeOid, Parameters.IsAboveDirectionSelected);
            }
            return selection;
        }

        protected virtual void Validate()
        {
            if (Parameters == null)
            {
                throw new InvalidOperationException("Parameters is null");
            }
        }



        /// <summary>
        /// forwardRouter gives the manhole a pipe leads to in the trace direction; backwardRouter
        /// gives the opposite end and is also the key under which pipes are indexed.
        /// </summary>
        private NetworkSelection DoSelectAboveBelowPipes(NextManholeIdLocator forwardRouter, NextManholeIdLocator backwardRouter)
        {
            Network nodes = GetPipesNodes(backwardRouter);
            if (nodes.StartPipe == null)
                throw new FogValidationException(Resources.ERROR_PIPE_IS_NOT_SELECTED);
            ExcludeAccordingParameters(nodes);

            var selection = new NetworkSelection();
            FindRoute(nodes, selection, forwardRouter, nodes.StartPipe);
            // The start pipe's rear manhole is added after the walk, because FindRoute only adds
            // manholes ahead of each pipe; AddManholeId ignores a null or empty ID.
            selection.AddManholeId(backwardRouter(nodes.StartPipe));
            return selection;
        }
        /// <summary>
        /// Structure marking must follow collection because it looks pipes up by ID in the filled
        /// network.
        /// </summary>
        protected virtual Network GetPipesNodes(NextManholeIdLocator backwardRouter)
        {
            var nodes = GetNewNetwork();
            var pipeElement = Structure["Pipe"];
            var mapping = CreatePipeFieldMapping(pipeElement);
            CollectAllPipes(backwardRouter, mapping, nodes);
            MarkPipeProperties(nodes);
            return nodes;
        }
        private void CollectAllPipes(NextManholeIdLocator backwardRouter, SimpleElementFieldToClassMapping<Pipe> mapping, Network nodes)
        {
            var pipeElement = Structure["Pipe"];
            // Only the mapped fields are fetched, and the empty where clause returns every row, so
            // the whole pipe class is loaded into memory for each trace.
            var queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(mapping.GetFieldNamesInvolved().ToArray()), string.Empty);
            try
            {
                using (var cursor = FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, queryFilter))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        var pipe = GetNewPipe();
                        mapping.TransferMappedValues(row, pipe);
                        // Pipes whose backward manhole is null or empty are not indexed by manhole
                        // and can only be reached as the start pipe.
                        var manholeId = backwardRouter(pipe);
                        nodes.AddPipe(pipe, manholeId);
                        // If no row has the start OID, StartPipe stays null and
                        // DoSelectAboveBelowPipes throws.
                        if (row.OID == Parameters.StartPipeOid)
                            nodes.StartPipe = pipe;
                    }
                }
            }
            finally
            {
                // The cursor is disposed by its using block; the filter is a COM object released
                // here even when reading throws.
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        /// <summary>
        /// Field names are those of the Pipe element; PipeID fills Pipe.ID, which
        /// FindPipeStructures uses to match associated features.
        /// </summary>
        private static SimpleElementFieldToClassMapping<Pipe> CreatePipeFieldMapping(IFogElement pipeElement)
        {
            var pipeMapping = new SimpleElementFieldToClassMapping<Pipe> { Source = pipeElement };
            pipeMapping.MapClassProperty("PipeID", (p, id) => p.ID = id);
            pipeMapping.MapClassProperty("FromManholeID", (p, id) => p.FromManholeID = id);
            pipeMapping.MapClassProperty("ToManholeID", (p, id) => p.ToManholeID = id);
            pipeMapping.MapOidProperty((p, oid) => p.OID = oid);
            return pipeMapping;
        }
        /// <summary>
        /// Maps a pipe to one of its end manhole IDs; passing the two lambdas in either order
        /// chooses the trace direction.
        /// </summary>
        protected delegate string NextManholeIdLocator(Pipe pipe);

        /// <summary>
        /// A pipe is flagged as a structure when any line-type feature in a by-value associated
        /// group, other than ConnectionPoint and Pipe, stores that pipe's ID in its associated
        /// field. Per group, only the first field pair linked to the pipe ID field is queried,
        /// since the break ends the pair loop. One filter object is reused, with SubFields and
        /// WhereClause reset before each query.
        /// </summary>
        private void FindPipeStructures(Network network)
        {
            var pipeElement = Structure["Pipe"];

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            string pipeIdFieldName = pipeElement.Fields.IDFieldName;

            try
            {
                foreach (IAssociatedGroupDescription agd in pipeElement.FogObjectGroup.AssociatedGroupDescriptions.Values)
                {
                    if (agd.AssociatedType != fogGroupAssociationType.agtByValue) continue;
                    if (agd.GroupName == "ConnectionPoint") continue;
                    if (agd.GroupName == "Pipe") continue;

                    IFogElement subElement = Structure[agd.GroupName];
                    if (subElement.ClassType != ObjectClassType.fogLine) continue;

                    for (int i = 0; i < agd.FieldAssociationsCount; i++)
                    {
                        if (agd.GetField(i) != pipeIdFieldName) continue;
                        IFogField associatedField = subElement.Fields[agd.GetAssociatedField(i)];
                        queryFilter.SubFields = FOGCursor.MakeFieldsList(subElement.Fields.OIDFieldName, associatedField.ESRIName);
                        // Rows with a null link are skipped by the query; IDs not in the network
                        // give null from GetPipeById and are ignored.
                        queryFilter.WhereClause = FogQueryConstructor.FieldIsNotNull(associatedField.ESRIName);
                        using (var cursor = FOGCursor.MakeSearchCursor(subElement.ESRIFeatureClass, queryFilter))
                        {
                            foreach (IRow row in cursor.Rows)
                            {
                                var pipeId = (string)GdbUtils.GetRowValue(row, associatedField.ESRIIndex);
                                var pipe = network.GetPipeById(pipeId);
                                if (pipe != null)
                                {
                                    pipe.IsStructure = true;
                                    DoCostomActionForPipeWithStructure(pipeElement, row, pipe, agd.GroupName);
                                }
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        /// <summary>
        /// Empty by default; it is called once per associated row that links to a known pipe, so a
        /// pipe linked by several rows is passed several times.
        /// </summary>
        protected virtual void DoCostomActionForPipeWithStructure(IFogElement pipeElement, IRow row, Pipe pipe, string associatedGroupName)
        {
        }

        /// <summary>
        /// Runs the same association scan as FindPipeStructures but keyed on the manhole ID field;
        /// every non-null manhole ID found in a qualifying line feature is recorded as a structure
        /// manhole, whether or not the network holds that manhole.
        /// </summary>
        private void CollectManholeStructures(Network network)
        {
            var manholeElement = Structure["Manhole"];

            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            var manholeIdFieldName = manholeElement.Fields.IDFieldName;
            try
            {
                foreach (IAssociatedGroupDescription agd in manholeElement.FogObjectGroup.AssociatedGroupDescriptions.Values)
                {
                    var subElement = Structure[agd.GroupName];
                    if (agd.AssociatedType != fogGroupAssociationType.agtByValue) continue;
                    if (agd.GroupName == "ConnectionPoint") continue;
                    if (agd.GroupName == "Pipe") continue;
                    if (subElement.ClassType != ObjectClassType.fogLine) continue;

                    for (int i = 0; i < agd.FieldAssociationsCount; i++)
                    {
                        if (agd.GetField(i) != manholeIdFieldName) continue;

                        IFogField associatedField = subElement.Fields[agd.GetAssociatedField(i)];
                        queryFilter.SubFields = FOGCursor.MakeFieldsList(subElement.Fields.OIDFieldName, associatedField.ESRIName);
                        queryFilter.WhereClause = FogQueryConstructor.FieldIsNotNull(associatedField.ESRIName);
                        using (var cursor = FOGCursor.MakeSearchCursor(subElement.ESRIFeatureClass, queryFilter))
                        {
                            foreach (IRow row in cursor.Rows)
                            {
                                var manholeId = (string)GdbUtils.GetRowValue(row, associatedField.ESRIIndex);
                                network.AddManholeStructureId(manholeId);
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        
        /// <summary>
        /// Depth-first walk: each pipe's OID is recorded, then its forward manhole is entered at
        /// most once. The visited test stops loops, and a null ID or a structure manhole ends the
        /// branch. Each pipe is indexed under a single manhole, so apart from the start pipe no
        /// pipe is walked twice; recursion depth grows with the longest path traced.
        /// </summary>
        private void FindRoute(Network nodes, NetworkSelection selection, NextManholeIdLocator nextManholeIDLocator, Pipe currentPipe)
        {
            selection.AddPipeOid(currentPipe.OID);
            var nextManholeID = nextManholeIDLocator(currentPipe);

            // Example: if P1 and P2 both lead to M5 and P1 is walked first, M5 is added and its
            // pipes are walked; when P2 is reached later its OID is still recorded, but the branch
            // stops at the visited test.
            if (nextManholeID == null || selection.ContainsManholeId(nextManholeID) || ManholeIsExcluded(nodes, nextManholeID))
                return;

            // Added before recursing so that a loop back to this manhole stops at the visited
            // test.
            selection.AddManholeId(nextManholeID);

            foreach (var nextPipe in nodes.GetPipesForManholeId(nextManholeID))
            {
                FindRoute(nodes, selection, nextManholeIDLocator, nextPipe);
            }
        }

        /// <summary>
        /// Manholes are selected before pipes; SelectManholesInMap removes entries from
        /// selection.ManholeNames in place.
        /// </summary>
        private void SelectInMap(NetworkSelection selection)
        {
            //select manholes
            SelectManholesInMap(selection.ManholeNames);
            //select pipes
            SelectPipesInMap(selection.PipeOids.ToArray());
        }

        /// <summary>
        /// Result of one trace: the hash sets hold each pipe OID and manhole ID once, in whatever
        /// order the walk meets them.
        /// </summary>
        public class NetworkSelection
        {
            public NetworkSelection()
            {
                ManholeNames = new HashSet<string>();
                PipeOids = new HashSet<int>();
            }

            [XmlIgnore]
            public HashSet<string> ManholeNames { get; private set; }

            [XmlIgnore]
            public HashSet<int> PipeOids { get; private set; }

            public void AddPipeOid(int pipeOid)
            {
                PipeOids.Add(pipeOid);
            }

            public bool ContainsManholeId(string manholeId)
            {
                return ManholeNames.Contains(manholeId);
            }

            /// <summary>
            /// Null or empty IDs are dropped, so unconnected pipe ends add nothing.
            /// </summary>
            public void AddManholeId(string manholeId)
            {
                if (string.IsNullOrEmpty(manholeId))
                {
                    return;
                }
                ManholeNames.Add(manholeId);
            }
        }

        /// <summary>
        /// In-memory graph holding pipes keyed by the manhole through which the walk enters them,
        /// pipes keyed by their own ID for structure lookup, and a set of structure manhole IDs.
        /// </summary>
        protected class Network
        {
            /// <summary>
            /// Key is the manhole ID returned by the backward router; each list holds the pipes the
            /// walk continues into from that manhole.
            /// </summary>
            protected readonly Dictionary<string, List<Pipe>> m_pipesByManholeId = new Dictionary<string, List<Pipe>>();
            private readonly Dictionary<string, Pipe> m_pipesById = new Dictionary<string, Pipe>();
            private readonly HashSet<string> m_manholeStructures = new HashSet<string>();

            /// <summary>
            /// A pipe without a preceding manhole is kept only in the ID index, and one without an
            /// ID only in the manhole index.
            /// </summary>
            public void AddPipe(Pipe pipe, string preceedingManholeId)
            {
                if (pipe == null)
                    throw new ArgumentNullException("pipe");

                if (!string.IsNullOrEmpty(preceedingManholeId))
                {
                    List<Pipe> pipesForManhole;
                    if (!m_pipesByManholeId.TryGetValue(preceedingManholeId, out pipesForManhole))
                        m_pipesByManholeId.Add(preceedingManholeId, pipesForManhole = new List<Pipe>());
                    pipesForManhole.Add(pipe);
                }

                if (!string.IsNullOrEmpty(pipe.ID))
                    m_pipesById[pipe.ID] = pipe; // if several pipes with the same pipe ID exist in database will take the last one

            }

            /// <summary>
            /// Unknown manholes yield an empty sequence, which ends that branch of FindRoute.
            /// </summary>
            public IEnumerable<Pipe> GetPipesForManholeId(string manholeId)
            {
                List<Pipe> pipes;
                if (m_pipesByManholeId.TryGetValue(manholeId, out pipes))
                    return pipes;

                return Enumerable.Empty<Pipe>();
            }

            public Pipe StartPipe { get; set; }

            /// <summary>
            /// Holds one pipe per distinct non-empty ID; structure pipes remain here after
            /// ExcludeStructures.
            /// </summary>
            public IEnumerable<Pipe> PipesWithValidId
            {
                get
                {
                    return m_pipesById.Values;
                }
            }

            public Pipe GetPipeById(string pipeId)
            {
                if (string.IsNullOrEmpty(pipeId)) return null;
                Pipe pipe;
                m_pipesById.TryGetValue(pipeId, out pipe);
                return pipe;
            }

            /// <summary>
            /// Removes in place without advancing the index after a removal, so adjacent structure
            /// pipes are both caught. Example: with [A*, B*, C], A is removed at 0, then B at 0, C
            /// is kept, and the loop ends at i = 1. The ID index is left unchanged.
            /// </summary>
            public void ExcludeStructures()
            {
                foreach (var pipes in m_pipesByManholeId.Values)
                {
                    for (int i = 0; i < pipes.Count; )
                    {
                        if (pipes[i].IsStructure)
                        {
                            pipes.RemoveAt(i);
                            continue;
                        }
                        i++;
                    }
                }
            }

            /// <summary>
            /// Duplicate IDs are stored once.
            /// </summary>
            public void AddManholeStructureId(string manholeId)
            {
                if (!m_manholeStructures.Contains(manholeId))
                {
                    m_manholeStructures.Add(manholeId);
                }
            }

            public bool IsStructureManhole(string manholeId)
            {
                return m_manholeStructures.Contains(manholeId);
            }
        }

        /// <summary>
        /// Data holder filled by the field mapping; IsStructure is set only by FindPipeStructures.
        /// </summary>
        protected class Pipe
        {
            public string FromManholeID { get; set; }
            public string ToManholeID { get; set; }
            public int OID { get; set; }
            public string ID { get; set; }
            public bool IsStructure { get; set; }
        }

        /// <summary>
        /// Passes no exempt groups, so manholes linked from every qualifying associated group are
        /// dropped.
        /// </summary>
        protected virtual void SelectManholesInMap(HashSet<string> tracedManholes)
        {
            SelectManholesInMap(tracedManholes, null);
        }

        /// <summary>
        /// Removes from tracedManholes, which is the trace's own set and is changed in place, every
        /// manhole ID referenced by a line feature in a by-value associated group, except
        /// ConnectionPoint, Pipe and any group named in selectableStructures. The remaining
        /// manholes are then selected by OID.
        /// </summary>
        protected void SelectManholesInMap(HashSet<string> tracedManholes, List<string> selectableStructures)
        {
            if (tracedManholes == null) return;

            var manholeElement = Structure["Manhole"];
            var idField = manholeElement.Fields.IDField;
            // The character-length function name comes from the workspace's SQL syntax, so the
            // where clause below uses that database's own function name.
            var longFunctionName = ((ISQLSyntax)manholeElement.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            try
            {
                foreach (IAssociatedGroupDescription agd in manholeElement.FogObjectGroup.AssociatedGroupDescriptions.Values)
                {
                    if (agd.AssociatedType != fogGroupAssociationType.agtByValue) continue;
                    if (agd.GroupName == "ConnectionPoint") continue;
                    if (agd.GroupName == "Pipe") continue;
                    if (selectableStructures != null && selectableStructures.Contains(agd.GroupName)) continue;

                    var element = Structure[agd.GroupName];
                    if (element.ClassType != ObjectClassType.fogLine) continue;

                    for (int i = 0; i < agd.FieldAssociationsCount; i++)
                    {
                        if (agd.GetField(i) != idField.InternalName) continue;

                        IFogField associatedField = element.Fields[agd.GetAssociatedField(i)];
                        queryFilter.SubFields = FOGCursor.MakeFieldsList(element.Fields.OIDFieldName, associatedField.ESRIName);

                        // Filters out null and empty link values.
                        queryFilter.WhereClause = string.Format("{0} IS NOT NULL AND {1}({0})>0", associatedField.ESRIName, longFunctionName);

                        using (var structureCursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, queryFilter))
                        {
                            foreach (IRow structureRow in structureCursor.Rows)
                            {
                                var value = (string)GdbUtils.GetRowValue(structureRow, associatedField.ESRIIndex);
                                // Removing an ID that is not in the set has no effect.
                                tracedManholes.Remove(value);
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(queryFilter);
            }

            // Refresh repaints only the selection draw phase.
            SelectFeaturesInMap(manholeElement, CreateManholesOidArray(tracedManholes));
            manholeElement.Refresh(esriViewDrawPhase.esriViewGeoSelection);
        }

        /// <summary>
        /// Pipe OIDs are already known from the trace, so no ID lookup is needed here, unlike for
        /// manholes.
        /// </summary>
        private void SelectPipesInMap(int[] selectedOids)
        {
            IFogElement element = Structure["Pipe"];
            SelectFeaturesInMap(element, selectedOids);
            element.Refresh(esriViewDrawPhase.esriViewGeoSelection);
        }


        /// <summary>
        /// An empty OID list returns before anything changes, which also avoids reading
        /// selectedOids[0] below; under the New method this leaves the layer's previous selection
        /// in place. Otherwise a fresh ID selection set is built on the feature class and either
        /// replaces the layer selection or is combined with it.
        /// </summary>
        private void SelectFeaturesInMap(IFogElement element, int[] selectedOids)
        {
            if (selectedOids.Length == 0) return;

            var featureSelection = (IFeatureSelection)element.ESRIFeatureLayer;
            ISelectionSet newSelectionSet = element.ESRIFeatureClass.Select(null, esriSelectionType.esriSelectionTypeIDSet, esriSelectionOption.esriSelectionOptionEmpty, null);
            // AddList takes the count and a reference to the first element, reading the array as
            // one contiguous block.
            newSelectionSet.AddList(selectedOids.Length, ref selectedOids[0]);

            if (SelectionCombinationMethod != esriSelectionResultEnum.esriSelectionResultNew)
            {
                ISelectionSet set = featureSelection.SelectionSet;
                esriSetOperation setOperation = GetSetOperation(SelectionCombinationMethod);
                // Combine returns the result as a new set through the out argument, and that set
                // then becomes the layer selection.
                set.Combine(newSelectionSet, setOperation, out set);
                featureSelection.SelectionSet = set;
            }
            else
            {
                featureSelection.SelectionSet = newSelectionSet;
            }
        }

        /// <summary>
        /// Add maps to union, And to intersection and Subtract to difference; any other value falls
        /// back to union.
        /// </summary>
        private esriSetOperation GetSetOperation(esriSelectionResultEnum esriSelectionResultEnum)
        {
            switch (esriSelectionResultEnum)
            {
                case esriSelectionResultEnum.esriSelectionResultAdd: return esriSetOperation.esriSetUnion;
                case esriSelectionResultEnum.esriSelectionResultAnd: return esriSetOperation.esriSetIntersection;
                case esriSelectionResultEnum.esriSelectionResultSubtract: return esriSetOperation.esriSetDifference;
                default: return esriSetOperation.esriSetUnion;
            }
        }

        /// <summary>
        /// Scans every manhole with a non-empty ID and keeps the OIDs whose ID is in the set, so
        /// the rows read depend on the whole table, not on the set size; if several manholes share
        /// an ID, all their OIDs are returned.
        /// </summary>
        private int[] CreateManholesOidArray(HashSet<string> manholeIds)
        {
            List<int> oids = new List<int>(manholeIds.Count);
            var manholeElement = Structure["Manhole"];
            var idField = manholeElement.Fields.IDField;
            var longFunctionName = ((ISQLSyntax)manholeElement.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(manholeElement.Fields.OIDFieldName, idField.ESRIName),
                string.Format("{0} IS NOT NULL AND ({1}({0})>0)", idField.ESRIName, longFunctionName));
            using (var cursor = FOGCursor.MakeSearchCursor(manholeElement.ESRITable, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = (string)GdbUtils.GetRowValue(row, idField.ESRIIndex);
                    if (manholeIds.Contains(id))
                    {
                        oids.Add(row.OID);
                    }
                }
            }

            // Released after the cursor's using block has closed it.
            CommonUtils.ReleaseComObject(queryFilter);
            return oids.ToArray();
        }
    }
}
