/*
 * Copies each KOSTRA record of the native model into one row of the Kostra table, writing one
 * column per field directly into the row buffer.
 */
#region Using Directives

using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7KostraDataImporter : He7SingleElementCenteredSectionImporter<KostraDO>
    {
        #region Constructor

        public He7KostraDataImporter(IFogStructure structure) : base(structure)
        {
            this.ElementToImportInto = Structure["Kostra"];

            // The importer's Name comes from the target element's database name rather than a
            // fixed string.
            this.Name = ElementToImportInto.DBName;
        }

        #endregion

        protected override void Assign(KostraDO entity, IRowBuffer row)
        {
            // Values are written straight into the passed buffer by column name, with no
            // intermediate row object as in the parameter-set importers.
            ElementToImportInto.SetRowValue(row, "KostraID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "Line", entity.Zeile);
            ElementToImportInto.SetRowValue(row, "Column", entity.Spalte);
            // Type and TimeOfYear are the only two columns mapped through
            // He7NativeDomainsConverter; every other column receives the entity value unchanged.
            ElementToImportInto.SetRowValue(row, "Type", He7NativeDomainsConverter.GetHeKostraType(entity.Typ));
            ElementToImportInto.SetRowValue(row, "TimeOfYear", He7NativeDomainsConverter.GetHePeriodOfYear(entity.Jahresabschnitt));
            // The twelve T1 and T100 values are copied into columns of the same name.
            ElementToImportInto.SetRowValue(row, "T1D12std", entity.T1D12std);
            ElementToImportInto.SetRowValue(row, "T1D15min", entity.T1D15min);
            ElementToImportInto.SetRowValue(row, "T1D24std", entity.T1D24std);
            ElementToImportInto.SetRowValue(row, "T1D48std", entity.T1D48std);
            ElementToImportInto.SetRowValue(row, "T1D60min", entity.T1D60min);
            ElementToImportInto.SetRowValue(row, "T1D72std", entity.T1D72std);
            ElementToImportInto.SetRowValue(row, "T100D12std", entity.T100D12std);
            ElementToImportInto.SetRowValue(row, "T100D15min", entity.T100D15min);
            ElementToImportInto.SetRowValue(row, "T100D24std", entity.T100D24std);
            ElementToImportInto.SetRowValue(row, "T100D48std", entity.T100D48std);
            ElementToImportInto.SetRowValue(row, "T100D60min", entity.T100D60min);
            ElementToImportInto.SetRowValue(row, "T100D72std", entity.T100D72std);
        }
    }
}
