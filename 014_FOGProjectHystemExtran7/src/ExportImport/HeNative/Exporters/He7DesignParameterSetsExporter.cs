/*
 * Copies each design parameter set row field by field onto its data object. Every column is read
 * by name from the "DesignParameterSets" element chosen in the constructor.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7DesignParameterSetsExporter : He7IndependentElementExporter<BemessungParametersatzDO>
    {
        #region Constructors

        public He7DesignParameterSetsExporter(IFogProject project) : base(project)
        {
            // Assign reads every column by name from this element, so the column names below must
            // exist in its structure.
            ExportedElement = Structure["DesignParameterSets"];
        }

        #endregion

        #region Methods

        protected override void Assign(BemessungParametersatzDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");
            entity.Anwendername = ExportedElement.GetRowValue<string>(row, "UserName");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Kommentar1 = ExportedElement.GetRowValue<string>(row, "Remark1");
            entity.Kommentar2 = ExportedElement.GetRowValue<string>(row, "Remark2");
            entity.ErgebnisAusgabedatei = ExportedElement.GetRowValue<string>(row, "ResultsFile");
            entity.Haltungen = ExportedElement.GetRowValue<string>(row, "Pipes");
            entity.ProfilListe = ExportedElement.GetRowValue<string>(row, "ProfileList");
            // Unlike the text fields above, the standard cross-section flag is read through the
            // or-default accessor.
            entity.Standardprofile = ExportedElement.GetRowValueOrDefault<bool>(row, "StandardCS");
        }

        #endregion
    }
}
