/*
 * Replaces the sewage treatment entries of one native node with those stored in the geodatabase.
 * It first deletes every AbwasserbehandlungDO whose Knoten equals the node's name. It then creates
 * one new entity for each SewageTreatment row whose ManholeId matches that name.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class ManholePollutantHelper
    {
        public static void AssignPollutants(IHe7NativeObjectModel model, IFogStructure structure, KnotenDO entity)
        {
            List<AbwasserbehandlungDO> source = entity.EvdaniaSystem.GetEnum<AbwasserbehandlungDO>(z => z.Knoten == entity.Name).OrderBy(x => x.Stoff).ToList();
            foreach(AbwasserbehandlungDO pollutant in source)
            {
                // Deleting first leaves no old entry beside the newly created ones, so the node
                // ends up with only the rows read below.
                model.DeleteEntity<AbwasserbehandlungDO>(pollutant.Name);
            }
            source.Clear();
            IFogElement fogElement = structure["SewageTreatment"];
            string whereClause = FogQueryConstructor.FieldEquals(fogElement, "ManholeId", entity.Name);
            IQueryFilter filter = FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            using(FOG.Common.FOGCursor fOGCursor = FOG.Common.FOGCursor.MakeSearchCursor(fogElement, filter, true))
            {
                foreach(IRow current in fOGCursor.Rows)
                {
                    AbwasserbehandlungDO abwasserbehandlungDO = model.CreateEntity<AbwasserbehandlungDO>();
                    abwasserbehandlungDO.Stoff = fogElement.GetRowValue<string>(current, "PollutantId");
                    abwasserbehandlungDO.Knoten = fogElement.GetRowValue<string>(current, "ManholeId");
                    abwasserbehandlungDO.Ausdruck = fogElement.GetRowValue<string>(current, "Expression");
                    // The cast maps EHe7SewageTreatmentType to EAbwasserbehandlungTyp by
                    // underlying numeric value, so both enums must keep matching values.
                    abwasserbehandlungDO.Typ = (EAbwasserbehandlungTyp)fogElement.GetRowValueOrDefault<EHe7SewageTreatmentType>(current, "Type");
                    // The name is built from the node and pollutant IDs together, after both have
                    // been assigned above.
                    abwasserbehandlungDO.SetName(abwasserbehandlungDO.Knoten, abwasserbehandlungDO.Stoff);
                    source.Add(abwasserbehandlungDO);
                }
            }
        }
    }
}
