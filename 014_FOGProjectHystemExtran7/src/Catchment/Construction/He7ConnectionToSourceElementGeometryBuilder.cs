/*
 * Builds HystemExtran7 area assignments for runoff sources from their connection table rows.
 * PrepareRunoffSourceUpdate extends the base preparation by building a connection type dictionary,
 * which CreateAreaAssignment uses, so preparation must run before any assignment is created.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal sealed class He7ConnectionToSourceElementGeometryBuilder : HeConnectionToSourceElementGeometryBuilder
    {
        private He7RunoffSourceConnectionTypeDictionary m_connectionTypeDictionary;
        protected override void PrepareRunoffSourceUpdate()
        {
            base.PrepareRunoffSourceUpdate();
            m_connectionTypeDictionary = new He7RunoffSourceConnectionTypeDictionary
            {
                Structure = Structure
            };
            m_connectionTypeDictionary.Prepare();
        }

        protected override IFogRunoffAreaAssignment CreateAreaAssignment(
            IEnumerable<IFogConnectionTableRow> connectionRows)
        {
            // With no rows, null is returned. Otherwise the first row supplies the catchment ID,
            // while the connection type is worked out from all the rows.
            IFogConnectionTableRow catchmentRow = connectionRows.FirstOrDefault();
            if (catchmentRow == null)
            {
                return null;
            }

            IHe7RunoffSourceConnectionType connectionType =
                m_connectionTypeDictionary.GetConnectionType(AreaElement, connectionRows);

            var assignment = new He7RunoffAreaAssignment(catchmentRow.CatchmentID);
            assignment.UpdateByConnectionType(connectionType);
            return assignment;
        }
    }
}
