/*
 * When a row of the Pollutants element is updated, makes sure a connecting table holds a row
 * linking that pollutant to every item of a target element. Apply reads the pollutant's Name and
 * passes it to EnsureTableEntriesExist. That method collects all target ids, queries the
 * connecting table for the ids already linked to this pollutant, and inserts rows only for the
 * missing ones. Subclasses name the target element, the connecting table and its two link fields,
 * and fill the default values of each new row.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization;
using FOG.Project.Objects.Synchronization.Rules;
using FOG.Project.Structure;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal abstract class He7UpdatePollutantRule : FogDatasetRowUpdateRule
    {
        protected abstract string TargetElementName { get; }

        protected abstract string ConnectingTableElementName { get; }
        protected abstract string ConnectingTablePollutantFieldName { get; }
        protected abstract string ConnectingTableTargetItemFieldName { get; }

        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            // Only rows of the element named Pollutants are handled; the row itself is not
            // inspected.
            return element.InternalName == "Pollutants";
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            string pollutantName = element.GetRowValue<string>(row, "Name");
            // A row without a name has no pollutant to link, so nothing is inserted.
            if (pollutantName == null)
            {
                return;
            }

            EnsureTableEntriesExist(element.Structure, pollutantName);
        }

        private void EnsureTableEntriesExist(IFogStructure structure, string pollutantName)
        {
            HashSet<string> targetItemIds = structure[TargetElementName].GetAllIds();
            IFogElement connectingTableElement = structure[ConnectingTableElementName];
            string pollutantClause =
                FogQueryConstructor.FieldEquals(connectingTableElement, ConnectingTablePollutantFieldName, pollutantName);
            IQueryFilter targetsInConnectingTableQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, pollutantClause);
            HashSet<string> targetsInConnectingTable =
                connectingTableElement.GetAllValuesInStringField(
                    ConnectingTableTargetItemFieldName,
                    targetsInConnectingTableQueryFilter);

            // Example: if the target ids are A, B and C and the table already links A and C, only
            // B is missing.
            string[] missingTargetItemIds = targetItemIds
                .Where(id => !targetsInConnectingTable.Contains(id))
                .ToArray();

            if (!missingTargetItemIds.Any())
            {
                return;
            }

            // One new id is requested for each missing link up front; newIdIndex starts at -1 so
            // that the pre-increment hands index 0 to the first row.
            IList<string> newUniqueIds = connectingTableElement.GetNewUniqueIds(missingTargetItemIds.Length);

            int newIdIndex = -1;

            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(connectingTableElement.ESRITable, true))
            {
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(connectingTableElement.ESRITable);
                foreach (string missingTargetItemId in missingTargetItemIds)
                {
                    // A single buffer is reused for every insert, so the defaults and all three
                    // link fields are rewritten on each pass and no value carries over from the
                    // previous row.
                    FillRowBufferWithDefaults(connectingTableElement, rowBuffer);
                    connectingTableElement.SetRowValue(rowBuffer, ConnectingTablePollutantFieldName, pollutantName);
                    connectingTableElement.SetRowValue(rowBuffer, ConnectingTableTargetItemFieldName, missingTargetItemId);
                    connectingTableElement.SetRowValue(rowBuffer, connectingTableElement.Fields.IDFieldName, newUniqueIds[++newIdIndex]);
                    insertCursor.InsertRow(rowBuffer);
                }
            }
        }

        protected abstract void FillRowBufferWithDefaults([NotNull] IFogElement element, [NotNull] IRowBuffer rowBuffer);
    }
}
