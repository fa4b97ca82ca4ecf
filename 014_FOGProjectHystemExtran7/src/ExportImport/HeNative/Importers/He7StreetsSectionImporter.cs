/*
 * Fills one row of the Streets element per StrasseDO with its name, Kommentar and Kuerzel. No
 * geometry is set, so the row is used only as a plain row buffer.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7StreetsSectionImporter : He7SingleElementCenteredSectionImporter<StrasseDO>
    {
        public He7StreetsSectionImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Streets"];
        }

        protected override void Assign(StrasseDO entity, IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "StreetID", entity.Name);

            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            // The key is passed to SetRowValue spelled as Abbrevation, so changing its spelling
            // here changes which column is addressed.
            ElementToImportInto.SetRowValue(row, "Abbrevation", entity.Kuerzel);
        }
    }
}
