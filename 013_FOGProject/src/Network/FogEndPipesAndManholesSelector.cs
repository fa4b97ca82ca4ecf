/*
 * Finds the open ends of a pipe network and selects them on the map: it reads every manhole with a
 * ManholeID, then every pipe with its from and to manhole IDs, and records for each manhole
 * whether exactly one pipe end touches it. Select runs LocateEndElements, which builds the manhole
 * lookup and fills a NetworkRepository, then selects the resulting manhole and pipe OIDs on their
 * layers and calls Clear. Parameters, PipeElement and ManholeElement must be set before Select or
 * SelectForTest is called. The repository is created anew for each run and emptied once the end
 * lists are taken from it.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using System.Collections.Generic;
using FOG.Common;
using System.Linq;

namespace FOG.Project.Network
{
    public class FogEndPipesAndManholesSelector
    {
        /// <summary>
        /// Keyed by the ManholeID text, not by OID. It holds data only between
        /// CollectAllManholesById and Clear.
        /// </summary>
        private Dictionary<string, Manhole> m_manholesByOid;
        /// <summary>
        /// Stays an empty list when SelectEndPipes is off, so the layer selection call still gets a
        /// list.
        /// </summary>
        private List<int> m_endPipeOids;
        private List<int> m_endManholeOids;

        /// <summary>
        /// Every private flag property reads through this object, so a null value throws on first
        /// use.
        /// </summary>
        public SelectEndPipesParameters Parameters { get; set; }

        private bool UsePipeSelectionOnly
        {
            get
            {
                return Parameters.UsePipeSelectionOnly;
            }
        }

        private bool SelectEndPipes
        {
            get
            {
                return Parameters.SelectEndPipes;
            }
        }

        private bool SelectEndPipeManholes
        {
            get
            {
                return Parameters.SelectEndPipeManholes;
            }
        }

        private bool SelectUpperNetworkEnds
        {
            get
            {
                return Parameters.SelectUpperNetworkEnds;
            }
        }

        private bool SelectLowerNetworkEnds
        {
            get
            {
                return Parameters.SelectLowerNetworkEnds;
            }
        }

        public IFogElement PipeElement { get; set; }

        public IFogElement ManholeElement { get; set; }

        /// <summary>
        /// The order matters: Clear empties the lists that SelectEndPipesAndManholes passes to the
        /// layers.
        /// </summary>
        public void Select()
        {
            LocateEndElements();
            SelectEndPipesAndManholes();
            Clear();
        }

        private void LocateEndElements()
        {
            m_manholesByOid = CollectAllManholesById();
            CollectEndPipesAndManholes();
            // The counts are stored before Clear runs, so they can still be read after Select or
            // SelectForTest returns.
            SelectedManholesCount = m_endManholeOids.Count;
            SelectedPipesCount = m_endPipeOids.Count;
        }

        /// <summary>
        /// Runs the same search and fills the counts but changes no layer selection.
        /// </summary>
        public void SelectForTest()
        {
            LocateEndElements();
            Clear();
        }

        public int SelectedManholesCount { get; private set; }
        public int SelectedPipesCount { get; private set; }

        /// <summary>
        /// Null IDs are excluded by the where clause. If two rows share an ID, the later row
        /// overwrites the earlier one, so pipes naming that ID link to the later manhole's OID.
        /// </summary>
        private Dictionary<string, Manhole> CollectAllManholesById()
        {
            Dictionary<string, Manhole> manholesById = new Dictionary<string, Manhole>();
            IQueryFilter manholeQueryFilter = GdbUtils.CreateQueryFilter(
                  FOGCursor.MakeFieldsList(ManholeElement, true, false, "ManholeID"),
                  string.Format("{0} IS NOT NULL", ManholeElement.Fields.FindESRIName("ManholeID")));
            using (FOGCursor fogSearchCursor = FOGCursor.MakeSearchCursor(ManholeElement.ESRIFeatureClass, manholeQueryFilter, true))
            {
                foreach (IRow rowManhole in fogSearchCursor.Rows)
                {
                    Manhole manholeByOid = new Manhole
                    {
                        Oid = rowManhole.OID,
                    };
                    manholeByOid.Id = ManholeElement.GetRowValue<string>(rowManhole, "ManholeID");
                    manholesById[manholeByOid.Id] = manholeByOid;
                }
            }

            return manholesById;
        }

        private void CollectEndPipesAndManholes()
        {
            NetworkRepository networkRepository = CreateNetworkRepository();

            // The selection is registered before any pipe, because the missing-manhole tables use
            // it to filter pipes at the moment they are registered.
            if (UsePipeSelectionOnly)
            {
                networkRepository.RegisterSelectedPipeOids(CartoUtils.GetSelectedOids(PipeElement.ESRIFeatureLayer));
            }

            CollectPipeAndManholeLinks(networkRepository);


            if (SelectEndPipes)
            {
                m_endPipeOids = networkRepository.GetEndPipeOids(SelectUpperNetworkEnds, SelectLowerNetworkEnds);
            }
            else
            {
                m_endPipeOids = new List<int>();
            }


            if (SelectEndPipeManholes)
            {
                m_endManholeOids = networkRepository.GetEndManholeOids(SelectUpperNetworkEnds, SelectLowerNetworkEnds);
            }
            else
            {
                m_endManholeOids = new List<int>();
            }

            // GetEndPipeOids and GetEndManholeOids return new lists from ToList, so clearing the
            // repository leaves the stored lists intact.
            networkRepository.Clear();
        }

        protected virtual NetworkRepository CreateNetworkRepository()
        {
            return new NetworkRepository();
        }

        /// <summary>
        /// Every pipe row is registered, selected or not. An unselected pipe still marks its
        /// manholes as shared, so the selection narrows only which ends are reported, not the
        /// network's shape.
        /// </summary>
        private void CollectPipeAndManholeLinks(NetworkRepository networkRepository)
        {
            IQueryFilter pipeQueryFilter = CreatePipeQueryFilter();
            using (FOGCursor fogSearchCursor = FOGCursor.MakeSearchCursor(PipeElement.ESRIFeatureClass, pipeQueryFilter, true))
            {
                foreach (IRow rowPipe in fogSearchCursor.Rows)
                {
                    string fromManholeId = PipeElement.GetRowValue<string>(rowPipe, "FromManholeID");
                    string toManholeId = PipeElement.GetRowValue<string>(rowPipe, "ToManholeID");

                    // An empty ID, or one absent from the manhole lookup, yields null, and the
                    // pipe is then recorded as missing that manhole.
                    var fromManhole = GetManhole(fromManholeId);
                    var toManhole = GetManhole(toManholeId);

                    var pipe = CreatePipe(rowPipe, fromManhole, toManhole);

                    networkRepository.RegisterPipe(pipe);
                }
            }
        }
        
        protected virtual Pipe CreatePipe(IRow row, Manhole fromManhole, Manhole toManhole)
        {
            Pipe pipe = new Pipe()
            {
                Oid = row.OID,
                From = fromManhole,
                To = toManhole
            };

            return pipe;
        }

        protected virtual IQueryFilter CreatePipeQueryFilter()
        {
            IQueryFilter pipeQueryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(PipeElement, true, false, "PipeID", "FromManholeID", "ToManholeID"),
                string.Empty);
            return pipeQueryFilter;
        }

        /// <summary>
        /// Returns null rather than throwing, so pipes that point at unknown manholes are still
        /// registered.
        /// </summary>
        private Manhole GetManhole(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            Manhole manhole;
            if (m_manholesByOid.TryGetValue(id, out manhole))
            {
                return manhole;
            }
            return null;
        }

        private void SelectEndPipesAndManholes()
        {
            CartoUtils.SelectFeatures(ManholeElement.ESRIFeatureLayer, m_endManholeOids, false);
            CartoUtils.SelectFeatures(PipeElement.ESRIFeatureLayer, m_endPipeOids, false);
        }

        private void Clear()
        {
            m_endManholeOids.Clear();
            m_endPipeOids.Clear();
            m_manholesByOid.Clear();
        }

        protected class Manhole
        {
            public int Oid { get; set; }
            public string Id { get; set; }
        }

        protected class Pipe
        {
            public Pipe()
            {
                Oid = -1;
            }

            public int Oid { get; set; }
            public Manhole From { get; set; }
            public Manhole To { get; set; }
        }

        protected class NetworkRepository
        {
            /// <summary>
            /// A shared marker with Oid -1 that replaces a pipe once a manhole is touched by more
            /// than one pipe end. IsValidPipe rejects it by reference.
            /// </summary>
            private Pipe m_dummyPipe = new Pipe();

            /// <summary>
            /// A manhole OID is stored in at most one of the two binding tables, because
            /// AddPipeManholeBinding adds a key only when neither table has it.
            /// </summary>
            private Dictionary<int, Pipe> m_pipesByToManholeOid = new Dictionary<int, Pipe>();

            private Dictionary<int, Pipe> m_pipesByFromManholeOid = new Dictionary<int, Pipe>();

            /// <summary>
            /// Holds only pipes that passed IsValidPipe when they were registered.
            /// </summary>
            private Dictionary<int, Pipe> m_pipeMissingToManholeByOid = new Dictionary<int, Pipe>();

            private Dictionary<int, Pipe> m_pipeMissingFromManholeByOid = new Dictionary<int, Pipe>();

            private HashSet<int> m_selectedPipes = new HashSet<int>();
            private bool m_useSelectedPipesOnly;

            public void RegisterSelectedPipeOids(IEnumerable<int> pipeOids)
            {
                m_useSelectedPipesOnly = true;
                m_selectedPipes = new HashSet<int>(pipeOids);
            }

            /// <summary>
            /// Trace: pipe A runs from M1 to M2 and pipe B from M2 to M3. After A, from-table
            /// {M1:A} and to-table {M2:A}. B finds M2 already in the to-table, sets it to the
            /// marker, and adds {M3:B}, so M1 is an upper end and M3 a lower end.
            /// </summary>
            public void RegisterPipe(Pipe pipe)
            {
                if (pipe.From != null)
                {
                    AddPipeManholeBinding(pipe, pipe.From, true);
                }
                else
                {
                    AddPipeMissingFromManhole(pipe);
                }

                if (pipe.To != null)
                {
                    AddPipeManholeBinding(pipe, pipe.To, false);
                }
                else
                {
                    AddPipeMissingToManhole(pipe);
                }
            }

            private void AddPipeMissingToManhole(Pipe pipe)
            {
                if (!IsValidPipe(pipe))
                {
                    return;
                }
                m_pipeMissingToManholeByOid[pipe.Oid] = pipe;
            }

            private void AddPipeMissingFromManhole(Pipe pipe)
            {
                if (!IsValidPipe(pipe))
                {
                    return;
                }
                m_pipeMissingFromManholeByOid[pipe.Oid] = pipe;
            }

            /// <summary>
            /// The first end to touch a manhole stores its pipe. Any later end at the same manhole
            /// only turns the existing entry into the marker and adds no entry of its own. A pipe
            /// whose from and to are the same manhole therefore marks that manhole at once.
            /// </summary>
            private void AddPipeManholeBinding(Pipe pipe, Manhole manhole, bool fromManhole)
            {
                if (!m_pipesByToManholeOid.ContainsKey(manhole.Oid)
                &&
                !m_pipesByFromManholeOid.ContainsKey(manhole.Oid))
                {
                    if (fromManhole)
                    {
                        m_pipesByFromManholeOid.Add(manhole.Oid, pipe);
                    }
                    else
                    {
                        m_pipesByToManholeOid.Add(manhole.Oid, pipe);
                    }
                    return;
                }
                if (m_pipesByToManholeOid.ContainsKey(manhole.Oid))
                {
                    m_pipesByToManholeOid[manhole.Oid] = m_dummyPipe;
                }
                if (m_pipesByFromManholeOid.ContainsKey(manhole.Oid))
                {
                    m_pipesByFromManholeOid[manhole.Oid] = m_dummyPipe;
                }
            }

            /// <summary>
            /// The HashSet removes duplicates, so a lone pipe whose two manholes are both free ends
            /// appears once when both flags are set.
            /// </summary>
            public List<int> GetEndPipeOids(bool upperEnds, bool lowerEnds)
            {
                HashSet<int> endPipeOids = new HashSet<int>();

                if (upperEnds)
                {
                    // Zonder pipes waarvan één van de from-of-to manhole's null is
                    IEnumerable<int> endPipeOidsHavingOneManhole =
                    m_pipesByFromManholeOid.Values
                        .Where(pipe => IsValidPipeWithDefinedFromToManholes(pipe))
                        .Select(pipe => pipe.Oid);
                    endPipeOids.UnionWith(endPipeOidsHavingOneManhole);

                    // These keys are pipes that have no from manhole; they count as upper ends
                    // only, because their to side is left out of the lower results by the filter
                    // below.
                    endPipeOids.UnionWith(m_pipeMissingFromManholeByOid.Keys);
                }

                if (lowerEnds)
                {
                    IEnumerable<int> endPipeOidsHavingOneManhole =
                    m_pipesByToManholeOid.Values // Zonder pipes waarvan één van de from-of-to manhole's null is
                        .Where(pipe => IsValidPipeWithDefinedFromToManholes(pipe))
                        .Select(pipe => pipe.Oid);
                    endPipeOids.UnionWith(endPipeOidsHavingOneManhole);

                    endPipeOids.UnionWith(m_pipeMissingToManholeByOid.Keys);
                }
                return endPipeOids.ToList();
            }

            /// <summary>
            /// Keeps only pipes whose manholes both resolved, so a pipe that has one manhole
            /// missing is reported only through the missing-manhole tables.
            /// </summary>
            private bool IsValidPipeWithDefinedFromToManholes(Pipe pipe)
            {
                return
                IsValidPipe(pipe) &&
                !m_pipeMissingToManholeByOid.ContainsKey(pipe.Oid) &&
                !m_pipeMissingFromManholeByOid.ContainsKey(pipe.Oid);
            }

            /// <summary>
            /// Overridable. When no selection was registered, every pipe except the marker passes.
            /// </summary>
            protected virtual bool IsValidPipe(Pipe pipe)
            {
                return
                (pipe != m_dummyPipe)
                &&
                (!m_useSelectedPipesOnly || m_selectedPipes.Contains(pipe.Oid));
            }

            /// <summary>
            /// Unlike GetEndPipeOids, this keeps manholes whose pipe has its other manhole missing;
            /// a pipe with a known from manhole and no to manhole still makes that from manhole an
            /// upper end.
            /// </summary>
            public List<int> GetEndManholeOids(bool upperNetworkEnds, bool lowerNetworkEnds)
            {
                HashSet<int> endManholeOids = new HashSet<int>();

                if (upperNetworkEnds)
                {
                    IEnumerable<int> upperNetworkManholeOids =
                    m_pipesByFromManholeOid.Keys.Where(manholeOid => IsValidPipe(m_pipesByFromManholeOid[manholeOid]));
                    endManholeOids.UnionWith(upperNetworkManholeOids);
                }
                if (lowerNetworkEnds)
                {
                    IEnumerable<int> lowerNetworkManholeOids =
                    m_pipesByToManholeOid.Keys.Where(manholeOid => IsValidPipe(m_pipesByToManholeOid[manholeOid]));
                    endManholeOids.UnionWith(lowerNetworkManholeOids);
                }
                return endManholeOids.ToList();
            }

            /// <summary>
            /// Also resets selection-only mode, so a reused repository would treat all pipes as
            /// valid again.
            /// </summary>
            public void Clear()
            {
                m_pipesByToManholeOid.Clear();
                m_pipesByFromManholeOid.Clear();
                m_pipeMissingToManholeByOid.Clear();
                m_pipeMissingFromManholeByOid.Clear();
                m_selectedPipes.Clear();
                m_useSelectedPipesOnly = false;
            }
        }
    }
}
