/*
 * Base for group editing that needs pipe sewer types during validation. PrepareValidation reads
 * the id and type of each pipe row the cursor returns into m_pipeSewerTypes, replacing any earlier
 * map, so it must run before validators that read the map.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource.GroupEditing
{
    internal abstract class He7InletAwareGroupEditing : FogObjectGroupEditing
    {
        /// <summary>
        /// Maps pipe id to sewer type. The value is null when a pipe has no Type.
        /// </summary>
        protected Dictionary<string, HeSewerType?> m_pipeSewerTypes;

        public override void PrepareValidation()
        {
            m_pipeSewerTypes = new Dictionary<string, HeSewerType?>();

            var pipeElement = base.Structure["Pipe"];
            var queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeElement, false, false, new[] { "PipeID", "Type" }), null);
            using (var cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var pipeId = pipeElement.GetRowValue<string>(row, "PipeID");
                    // A pipe id seen twice stops the preparation with a validation error naming
                    // the id and the table.
                    if (m_pipeSewerTypes.ContainsKey(pipeId))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, pipeId, pipeElement.DBName));
                    }

                    var sewerType = pipeElement.GetNullableRowValue<HeSewerType>(row, "Type");
                    m_pipeSewerTypes.Add(pipeId, sewerType);
                }
            }
        }
    }
}
