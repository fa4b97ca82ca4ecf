/*
 * Copies each VerdunstungDO into a row of the Evaporation element through the shared
 * single-element import flow, filling the id, remark, EvaporationFromRain, EvaporationHeight and
 * TimePatternId columns.
 */
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7EvaporationImporter : He7SingleElementCenteredSectionImporter<VerdunstungDO>
    {
        #region Constructors

        public He7EvaporationImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = this.Structure["Evaporation"];
        }

        #endregion Constructors

        #region Methods

        protected override void Assign(VerdunstungDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "EvaporationID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "EvaporationFromRain", entity.VerdunstungBeiRegen);
            ElementToImportInto.SetRowValue(row, "EvaporationHeight", entity.Verdunstungshoehe);
            // Zeitmuster is stored as given, with no check here that the time pattern exists.
            ElementToImportInto.SetRowValue(row, "TimePatternId", entity.Zeitmuster);
        }

        #endregion Methods
    }
}
