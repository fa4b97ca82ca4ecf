/*
 * Caches connection point sewer types so that single ids can later be looked up in a dictionary.
 * Prepare either loads every connection point or only the listed ids. GetConnectionPointType reads
 * that cache, so one Prepare overload must run first.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal sealed class He7RunoffSourceConnectionTypeDictionary : He7RunoffSourceConnectionTypeFinder
    {
        /// <summary>
        /// Stays null until a Prepare overload runs, and until then GetConnectionPointType throws
        /// NullReferenceException.
        /// </summary>
        private Dictionary<string, HeSewerType> m_connectionPointTypes = null;

        public void Prepare()
        {
            m_connectionPointTypes = GetConnectionPointTypes();
        }
        private Dictionary<string, HeSewerType> GetConnectionPointTypes()
        {
            string[] connectionPointFields = { "ConnectionPointID", "Type" };
            IFogElement connectionPointElement = Structure["ConnectionPoint"];
            // The empty where clause selects every connection point row.
            IQueryFilter connectionPointsFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(connectionPointElement, true, false, connectionPointFields),
                string.Empty);
            return GetConnectionPointTypes(connectionPointsFilter);
        }

        public void Prepare(IEnumerable<string> connectionPointIds)
        {
            // Uses the base finder, which returns an empty dictionary without querying when no ids
            // are given.
            m_connectionPointTypes = base.GetConnectionPointTypes(connectionPointIds);
        }

        private Dictionary<string, HeSewerType> GetConnectionPointTypes(IQueryFilter connectionPointsFilter)
        {
            IFogElement connectionPointElement = Structure["ConnectionPoint"];
            var connectionPointTypes = new Dictionary<string, HeSewerType>();
            using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(connectionPointElement.ESRIFeatureClass, connectionPointsFilter, true))
            {
                foreach (IRow row in fogCursor.Rows)
                {
                    string connectionPointId = connectionPointElement.GetRowValue<string>(row, "ConnectionPointID");
                    // A null Type becomes the enum's zero value.
                    HeSewerType sewerType = connectionPointElement.GetNullableRowValue<HeSewerType>(row, "Type") ?? 0;
                    // This is an indexer assignment, so if an id repeats, the last row read wins.
                    connectionPointTypes[connectionPointId] = sewerType;
                }
            }
            return connectionPointTypes;
        }

        public HeSewerType GetConnectionPointType(string connectionPointId)
        {
            // An id that was not loaded throws KeyNotFoundException.
            return m_connectionPointTypes[connectionPointId];
        }
    }
}
