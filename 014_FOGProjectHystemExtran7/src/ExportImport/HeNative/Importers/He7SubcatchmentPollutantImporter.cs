/*
 * Writes one SubcatchmentPollutants row per StoffSiedlungstypDO, with no geometry. The Stoff and
 * Siedlungstyp values are stored as plain IDs next to the name, the comment and the Konzentration.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7SubcatchmentPollutantImporter :
        He7SingleElementCenteredSectionImporter<StoffSiedlungstypDO>
    {
        public He7SubcatchmentPollutantImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["SubcatchmentPollutants"];
            // Name is read from the element's DBName, so it must follow the lookup above and
            // tracks whatever DB name the structure defines.
            Name = ElementToImportInto.DBName;
        }

        protected override void Assign(StoffSiedlungstypDO entity, IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "Name", entity.Name);
            ElementToImportInto.SetRowValue(row, "Comment", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "PollutantId", entity.Stoff);
            ElementToImportInto.SetRowValue(row, "SubcatchmentId", entity.Siedlungstyp);
            ElementToImportInto.SetRowValue(row, "Concentration", entity.Konzentration);
        }
    }
}
