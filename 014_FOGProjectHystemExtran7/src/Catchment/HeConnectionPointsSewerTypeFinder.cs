/*
 * Reads the sewer type of each requested connection point in one geodatabase query.
 * ConnectionPointElement must be set first, and the result maps ConnectionPointID to type.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    public class HeConnectionPointsSewerTypeFinder
    {
        public IFogElement ConnectionPointElement { get; set; }

        public Dictionary<string, HeSewerType> GetConnectionPointTypes(IEnumerable<string> connectionPointsIds)
        {
            var connectionPointTypes = new Dictionary<string, HeSewerType>();
            // No ids means no query and an empty dictionary.
            if (!connectionPointsIds.Any())
            {
                return connectionPointTypes;
            }
            // Fetches only the id and type fields, limited to rows whose ConnectionPointID is in
            // the list, so ids with no row are absent from the result.
            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(ConnectionPointElement, true, false, "ConnectionPointID", "Type"),
                FogQueryConstructor.IdFieldInList(ConnectionPointElement, "ConnectionPointID", connectionPointsIds));
            using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(ConnectionPointElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (ESRI.ArcGIS.Geodatabase.IRow row in fogCursor.Rows)
                {
                    string connectionPointId = ConnectionPointElement.GetRowValue<string>(row, "ConnectionPointID");
                    // A null Type becomes the enum's zero value, and a repeated id keeps the last
                    // row.
                    HeSewerType sewerType = ConnectionPointElement.GetNullableRowValue<HeSewerType>(row, "Type") ?? 0;
                    connectionPointTypes[connectionPointId] = sewerType;
                }
            }
            return connectionPointTypes;
        }
    }
}
