/*
 * Copies each BemessungParametersatzDO into a row of the DesignParameterSets element field by
 * field, with no geometry, lookups or child tables. The base importer supplies the row and decides
 * when Assign runs.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7DesignParameterSetsImporter : He7SingleElementCenteredSectionImporter<BemessungParametersatzDO>
    {
        #region Constructors

        public He7DesignParameterSetsImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = this.Structure["DesignParameterSets"];
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Only the nine listed columns are written. Values go to SetRowValue as the entity holds
        /// them, with no conversion here.
        /// </summary>
        protected override void Assign(BemessungParametersatzDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "Name", entity.Name);
            ElementToImportInto.SetRowValue(row, "UserName", entity.Anwendername);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "Remark1", entity.Kommentar1);
            ElementToImportInto.SetRowValue(row, "Remark2", entity.Kommentar2);
            ElementToImportInto.SetRowValue(row, "ResultsFile", entity.ErgebnisAusgabedatei);
            ElementToImportInto.SetRowValue(row, "Pipes", entity.Haltungen);
            ElementToImportInto.SetRowValue(row, "ProfileList", entity.ProfilListe);
            ElementToImportInto.SetRowValue(row, "StandardCS", entity.Standardprofile);
        }

        #endregion Methods
    }
}
