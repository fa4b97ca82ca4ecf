/*
 * Flags pipe rows whose end manholes do not exist. The constructor reads each manhole's ManholeID
 * once into a set. Check then looks up each pipe's FromManholeID and ToManholeID in that set, and
 * records the PipeID when either one is empty or unknown.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.IntegrityChecking
{
    public class PipeIntegrityChecker: FogRowIntegrityChecker
    {
        protected IFogElement m_element;
        /// <summary>
        /// The set is filled only at construction, so manholes written after that point are treated
        /// as missing.
        /// </summary>
        private readonly HashSet<string> m_existingManholeIds;

        public PipeIntegrityChecker(IFogStructure structure) : base(structure)
        {
            m_element = Structure["Pipe"];
            IFogElement manholeElement = Structure["Manhole"];
            m_existingManholeIds = new HashSet<string>();
            using (FOGCursor manholeCursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, null, true))
            {
                foreach (IRow manhole in manholeCursor.Rows)
                {
                    string manholeID = manholeElement.GetRowValue<string>(manhole, "ManholeID");
                    // Null or empty manhole IDs are not stored, and a duplicate ID is kept once.
                    if (!string.IsNullOrEmpty(manholeID) && !m_existingManholeIds.Contains(manholeID))
                    {
                        m_existingManholeIds.Add(manholeID);
                    }
                }
            }
        }

        public override void Check(IRowBuffer featureBuffer)
        {
            string fromId = m_element.GetRowValue<string>(featureBuffer, "FromManholeID");
            string toId = m_element.GetRowValue<string>(featureBuffer, "ToManholeID");
            // A pipe from "M1" to an empty ID is flagged even if M1 exists, because both ends must
            // be present and known.
            if (string.IsNullOrEmpty(fromId) || string.IsNullOrEmpty(toId) || !m_existingManholeIds.Contains(fromId) || !m_existingManholeIds.Contains(toId))
            {
                // The PipeID is recorded as read, even when it is null or empty.
                BadObjects.Add(m_element.GetRowValue<string>(featureBuffer, "PipeID"));
            }
        }
    }
}
