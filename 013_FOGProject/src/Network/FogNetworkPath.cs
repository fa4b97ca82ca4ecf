/*
 * Defines in-memory path entries for manholes, pipes and structures, each able to carry an
 * IFogRow, and a converter that builds those entries from geodatabase features or copies existing
 * ones. A FogNetworkPath simply holds the manhole and pipe lists. The converter resolves its field
 * indexes once in its constructor and reuses them for every feature it reads, so the features it
 * is given must come from the feature classes the two elements describe.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network
{
    internal sealed class FogNetworkPath : IFogNetworkPath
    {
        public FogNetworkPath()
        {
            // Both lists start empty; their setters are private, so the list instances stay fixed
            // and callers add to them.
            Manholes = new List<IFogNetworkPathManhole>();
            Pipes = new List<IFogNetworkPathPipe>();
        }

        public IList<IFogNetworkPathManhole> Manholes { get; private set; }

        public IList<IFogNetworkPathPipe> Pipes { get; private set; }
    }

    internal sealed class FogBaseNetworkPathManhole : NetworkManhole, IFogNetworkPathManhole, IFogRowAssociated
    {
        public FogBaseNetworkPathManhole(string id, int oid)
            : base(id, oid)
        {
            // Each manhole gets its own empty structure list rather than a shared one.
            Structures = new FogNetworkPathStructureArray();
        }

        public IFogNetworkPathStructureArray Structures { get; private set; }

        public IFogRow Row { get; set; }
    }

    internal sealed class FogBaseNetworkPathPipe : NetworkPipe, IFogNetworkPathPipe, IFogRowAssociated
    {
        public FogBaseNetworkPathPipe(string id, int oid, string fromManholeId, string toManholeId)
            : base(id, oid, fromManholeId, toManholeId)
        {
            Structures = new FogNetworkPathStructureArray();
        }

        public IFogNetworkPathStructureArray Structures { get; private set; }

        /// <summary>
        /// Swaps only the two manhole IDs; a pipe from "A" to "B" becomes one from "B" to "A",
        /// while its Row is left unchanged.
        /// </summary>
        public void InvertOrientation()
        {
            string s = FromManholeID;
            FromManholeID = ToManholeID;
            ToManholeID = s;
        }

        public IFogRow Row { get; set; }
    }

    internal sealed class FogBaseNetworkPathStructure : IFogNetworkPathStructure, IFogRowAssociated
    {
        public FogBaseNetworkPathStructure(string id, int oid, string structureType)
        {
            ID = id;
            OID = oid;
            Type = structureType;
        }

        public string ID { get; set; }

        public int OID { get; set; }

        public string Type { get; set; }

        public IFogRow Row { get; set; }
    }

    public sealed class FogBaseNetworkPathConverter : IFogNetworkPathConverter
    {
        /// <summary>
        /// Used to create the IFogRow attached to each pipe entry; the manhole element plays the
        /// same role for manholes.
        /// </summary>
        private readonly IFogElement m_pipeElement;

        private readonly IFogElement m_manholeElement;

        /// <summary>
        /// Looked up by fixed field names in the constructor; this one and the three pipe indexes
        /// below are read by every later Create call.
        /// </summary>
        private readonly int m_manholeIdFieldIndex;

        private readonly int m_pipeIdFieldIndex;

        private readonly int m_pipeFromIdFieldIndex;

        private readonly int m_pipeToIdFieldIndex;

        public FogBaseNetworkPathConverter(IFogElement pipeElement, IFogElement manholeElement)
        {
            m_pipeElement = pipeElement;
            m_manholeElement = manholeElement;

            m_manholeIdFieldIndex = manholeElement.Fields.FindESRIIndex("ManholeID");
            m_pipeIdFieldIndex = pipeElement.Fields.FindESRIIndex("PipeID");
            m_pipeFromIdFieldIndex = pipeElement.Fields.FindESRIIndex("FromManholeID");
            m_pipeToIdFieldIndex = pipeElement.Fields.FindESRIIndex("ToManholeID");
        }

        public IFogNetworkPathPipe CreatePipeEntry(IFeature pipeFeature)
        {
            // The as-casts yield null for any value that is not a string, so missing IDs produce
            // null fields rather than an exception.
            var designElementId = GdbUtils.GetRowValue(pipeFeature, m_pipeIdFieldIndex) as string;
            var fromManholeDhid = GdbUtils.GetRowValue(pipeFeature, m_pipeFromIdFieldIndex) as string;
            var toManholeDhid = GdbUtils.GetRowValue(pipeFeature, m_pipeToIdFieldIndex) as string;

            // A row is created for the feature's OID and filled from the feature buffer, then
            // attached as the entry's Row.
            IFogRow pipeRow = m_pipeElement.CreateRow(pipeFeature.OID);
            pipeRow.FromRowBuffer(pipeFeature);

            return new FogBaseNetworkPathPipe(designElementId, pipeFeature.OID, fromManholeDhid, toManholeDhid)
            {
                Row = pipeRow
            };
        }

        public IFogNetworkPathManhole CreateManholeEntry(IFeature manholeFeature)
        {
            var designElementId = GdbUtils.GetRowValue(manholeFeature, m_manholeIdFieldIndex) as string;

            IFogRow manholeRow = m_manholeElement.CreateRow(manholeFeature.OID);
            manholeRow.FromRowBuffer(manholeFeature);

            return new FogBaseNetworkPathManhole(designElementId, manholeFeature.OID)
            {
                Row = manholeRow
            };
        }

        /// <summary>
        /// The copy shares the same IFogRow instance as the source; a source that does not
        /// implement IFogRowAssociated gives a null Row.
        /// </summary>
        public IFogNetworkPathManhole CreateManholeEntryCopy(IFogNetworkPathManhole manholeEntry)
        {
            return new FogBaseNetworkPathManhole(manholeEntry.ID, manholeEntry.OID)
            {
                Row = (manholeEntry as IFogRowAssociated)?.Row
            };
        }

        /// <summary>
        /// As with manholes, the pipe copy reuses the source's Row object and keeps its current
        /// orientation.
        /// </summary>
        public IFogNetworkPathPipe CreatePipeEntryCopy(IFogNetworkPathPipe pipeEntry)
        {
            return new FogBaseNetworkPathPipe(pipeEntry.ID, pipeEntry.OID, pipeEntry.FromManholeID, pipeEntry.ToManholeID)
            {
                Row = (pipeEntry as IFogRowAssociated)?.Row
            };
        }

        /// <summary>
        /// The ID comes from the element's face ID field and the Type from the element's internal
        /// name; no Row is attached.
        /// </summary>
        public IFogNetworkPathStructure CreateStructureEntry(IFeature structureFeature, IFogElement structureElement)
        {
            return new FogBaseNetworkPathStructure(
                structureElement.GetRowValue<string>(structureFeature, structureElement.Fields.FaceIDFieldName),
                structureFeature.OID,
                structureElement.InternalName);
        }

        /// <summary>
        /// Copies only ID, OID and Type, so any Row set on the source is not carried over.
        /// </summary>
        public IFogNetworkPathStructure CreateStructureEntryCopy(IFogNetworkPathStructure structureEntry)
        {
            return new FogBaseNetworkPathStructure(structureEntry.ID, structureEntry.OID, structureEntry.Type);
        }

        public void UpdateSystemIntegrity(IList<IFogNetworkPathManhole> manholes, IList<IFogNetworkPathPipe> pipes)
        {
        }
    }

    /// <summary>
    /// A plain list of structure entries that also satisfies IFogNetworkPathStructureArray.
    /// </summary>
    internal class FogNetworkPathStructureArray : List<IFogNetworkPathStructure>, IFogNetworkPathStructureArray
    {
        public FogNetworkPathStructureArray()
        {
        }
    }
}
