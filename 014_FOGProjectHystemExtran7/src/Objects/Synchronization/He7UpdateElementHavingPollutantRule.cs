/*
 * Base rule for elements that need one row per pollutant in a connecting table. For a row of the
 * element named by ElementName, it reads every pollutant ID, finds which ones already appear in
 * the connecting table for that row's ID, and inserts a row for each one that is missing.
 * Subclasses name the table and its fields and supply default values through
 * FillRowBufferWithDefaults.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal abstract class He7UpdateElementHavingPollutantRule : FogDatasetRowUpdateRule
    {
        protected abstract string ElementName { get; }
        protected abstract string ConnectingTableElementName { get; }
        protected abstract string ConnectingTableTargetItemFieldName { get; }
        protected abstract string ConnectingTablePollutantFieldName { get; }

        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            return ((IFogDataLayerSet)element).InternalName == ElementName;
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            string id = ((IFogDataLayerSet)element).GetRowValue<string>(row, element.Fields.IDFieldName);
            var pollutants = element.Structure["Pollutants"].GetAllIds();
            IFogElement connectingElement = element.Structure[ConnectingTableElementName];
            string queryString = FogQueryConstructor.FieldEquals(
                (IFogDataLayerSet)connectingElement, ConnectingTableTargetItemFieldName, id);
            var existingPollutants = connectingElement.GetAllValuesInStringField(
                ConnectingTablePollutantFieldName, 
                GdbUtils.CreateQueryFilter(string.Empty, queryString));
            // Example: with pollutants A, B and C and only B already linked, A and C are missing,
            // so two rows are inserted.
            var missingPollutants = pollutants.Where(p => !existingPollutants.Contains(p)).ToArray();
            // When every pollutant already has a row, no IDs are requested and no cursor is
            // opened.
            if (!missingPollutants.Any())
            {
                return;
            }
            // New IDs are requested in one call for the whole count. sequenceIndex starts at -1 so
            // that the pre-increment reads index 0 first.
            var ids = connectingElement.GetNewUniqueIds(missingPollutants.Count());
            int sequenceIndex = -1;
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(((IFogDataLayerSet)connectingElement).ESRITable, true))
            {
                // One buffer is reused for all inserts, and the defaults and the three fields are
                // written again on each pass.
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(((IFogDataLayerSet)connectingElement).ESRITable);
                foreach (var pollutant in missingPollutants)
                {
                    FillRowBufferWithDefaults(connectingElement, rowBuffer);
                    ((IFogDataLayerSet)connectingElement).SetRowValue(rowBuffer, ConnectingTablePollutantFieldName, pollutant);
                    ((IFogDataLayerSet)connectingElement).SetRowValue(rowBuffer, ConnectingTableTargetItemFieldName, id);
                    ((IFogDataLayerSet)connectingElement).SetRowValue(rowBuffer, connectingElement.Fields.IDFieldName, ids[++sequenceIndex]);
                    cursor.InsertRow(rowBuffer);
                }
            }
        }

        protected abstract void FillRowBufferWithDefaults(IFogElement element, IRowBuffer rowBuffer);
    }
}
