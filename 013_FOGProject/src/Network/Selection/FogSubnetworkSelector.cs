/*
 * Finds the part of the pipe network reachable from one pipe on a single side of it. Each call
 * rebuilds its lookup tables from the data: the set of manhole IDs, each pipe's from- and
 * to-manhole, and the pipes attached to each manhole, keeping only links to manholes that exist.
 * It then puts the start pipe's to-manhole (above) or from-manhole (below) into the result and
 * walks outward from the pipe through manholes and their pipes.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Network.Selection
{
    public class FogSubnetworkSelector
    {
        public FogSubnetworkSelector(IFogStructure structure)
        {
            this.m_structure = structure;
        }

        public FogAboveBelowSelector.NetworkSelection FindSelectionComponents(int pipeOid, bool above)
        {
            var resultMatrix = new FogAboveBelowSelector.NetworkSelection();

            IFogElement pipeElement = m_structure[@"Pipe"];

            IFogElement manholeElement = m_structure[@"Manhole"];

            // All lookup fields are recreated on every call, so nothing from an earlier call
            // carries over.
            m_existingManholes = new HashSet<string>();

            var manholeQueryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(manholeElement, true, false, "ManholeID"), string.Empty);

            using (var cursor = FOGCursor.MakeSearchCursor(manholeElement, manholeQueryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string manholeId = manholeElement.GetRowValue<String>(row, "ManholeID");
                    // Null or empty manhole IDs are not stored, so pipes naming them get no link
                    // at that end.
                    if (!string.IsNullOrEmpty(manholeId))
                    {
                        m_existingManholes.Add(manholeId);
                    }
                }
            }

            m_fromManholeIdByPipeOid = new Dictionary<int, string>();
            m_toManholeIdByPipeOid = new Dictionary<int, string>();

            m_connectedPipesByManholeId = new Dictionary<string, HashSet<int>>();

            var queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "FromManholeID", "ToManholeID"), string.Empty);

            using (var cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    IRow pipeRow = row;
                    int pipeOID = pipeRow.OID;
                    string fromManholeId = pipeElement.GetRowValue<String>(row, "FromManholeID");
                    string toManholeId = pipeElement.GetRowValue<String>(row, "ToManholeID");

                    // A pipe end whose manhole does not exist gets no map entry, so the walk
                    // treats that end as a dead end.
                    if (m_existingManholes.Contains(fromManholeId))
                    {
                        m_fromManholeIdByPipeOid.Add(pipeOID, fromManholeId);

                        if (!m_connectedPipesByManholeId.ContainsKey(fromManholeId))
                        {
                            m_connectedPipesByManholeId[fromManholeId] = new HashSet<int>();
                        }
                        m_connectedPipesByManholeId[fromManholeId].Add(pipeOID);

                    }
                    if (m_existingManholes.Contains(toManholeId))
                    {
                        m_toManholeIdByPipeOid.Add(pipeOID, toManholeId);

                        if (!m_connectedPipesByManholeId.ContainsKey(toManholeId))
                        {
                            m_connectedPipesByManholeId[toManholeId] = new HashSet<int>();
                        }
                        m_connectedPipesByManholeId[toManholeId].Add(pipeOID);
                    }
                        
                }
            }
            // The seed manhole is already in the selection when the walk starts, so FindRoute
            // never expands through it and it acts as a barrier. Example: start pipe P runs from A
            // to B with above true; B is seeded, the walk adds P and A and follows A's pipes, and
            // any pipe that reaches B stops there, so the result is the network beyond A plus B.
            if (above)
            {
                string toManholeId;
                m_toManholeIdByPipeOid.TryGetValue(pipeOid, out toManholeId);
                if (!string.IsNullOrEmpty(toManholeId))
                {
                    resultMatrix.AddManholeId(toManholeId);
                }
            }
            else
            {
                string fromManholeId;
                m_fromManholeIdByPipeOid.TryGetValue(pipeOid, out fromManholeId);
                if(!string.IsNullOrEmpty(fromManholeId))
                {
                    resultMatrix.AddManholeId(fromManholeId);
                }
            }

            // If the start pipe has no manhole at the chosen end, nothing is seeded and the walk
            // covers everything connected to the pipe in both directions.
            FindRoute(pipeOid, resultMatrix);

            return resultMatrix;
        }
        private readonly IFogStructure m_structure;
        private HashSet<string> m_existingManholes;
        private Dictionary<int, string> m_fromManholeIdByPipeOid;
        private Dictionary<int, string> m_toManholeIdByPipeOid;
        private Dictionary<string, HashSet<int>> m_connectedPipesByManholeId;


        /// <summary>
        /// Recursive depth-first walk: each pipe is added once and each manhole is expanded only
        /// when first added, which ends the walk on loops in the network.
        /// </summary>
        private void FindRoute(int pipeOid, FogAboveBelowSelector.NetworkSelection selection)
        {
            if (selection.PipeOids.Contains(pipeOid))
            {
                return;
            }

            selection.AddPipeOid(pipeOid);
            
            string manholeId1;
            m_fromManholeIdByPipeOid.TryGetValue(pipeOid, out manholeId1);
            if (!string.IsNullOrEmpty(manholeId1) && !selection.ContainsManholeId(manholeId1))
            {
                selection.AddManholeId(manholeId1);
                
                // The adjacency entry exists here because a pipe gets a from-manhole entry only
                // together with an entry for that manhole in m_connectedPipesByManholeId.
                foreach(int connectedPipeId in m_connectedPipesByManholeId[manholeId1])
                {
                    FindRoute(connectedPipeId, selection);
                }
            }            

            string manholeId2;
            m_toManholeIdByPipeOid.TryGetValue(pipeOid, out manholeId2);
            if (!string.IsNullOrEmpty(manholeId2) && !selection.ContainsManholeId(manholeId2))
            {
                selection.AddManholeId(manholeId2);

                foreach(int connectedPipeId in m_connectedPipesByManholeId[manholeId2])
                {
                    FindRoute(connectedPipeId, selection);
                }
            }            
        }
    }
}
