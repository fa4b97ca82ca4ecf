/*
 * Maps soil type rows onto BodenklasseDO entities. Each entity gets a remark, three infiltration
 * rates, decay and regeneration constants, and an optional saturation water content.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7SoilTypeExporter : He7IndependentElementExporter<BodenklasseDO>
    {
        public He7SoilTypeExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.SoilTypes.ELEMENT_NAME];
        }

        protected override void Assign(BodenklasseDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            // The three rates come from separate columns (start, end and simulation start); keep
            // this column-to-property pairing when editing.
            entity.InfiltrationsrateAnfang = ExportedElement.GetRowValueOrDefault<double>(row, "InfiltrationRateStart");
            entity.InfiltrationsrateEnde = ExportedElement.GetRowValueOrDefault<double>(row, "InfiltrationRateEnd");
            entity.InfiltrationsrateStart = ExportedElement.GetRowValueOrDefault<double>(row, "InfiltrationRateSimStart");
            entity.Rueckgangskonstante = ExportedElement.GetRowValueOrDefault<double>(row, "DecayConstant");
            entity.Regenerationskonstante = ExportedElement.GetRowValueOrDefault<double>(row, "RegenerationConstant");
            // Only the saturation water content uses the nullable getter, so it can remain unset
            // while the other values are filled through the OrDefault getter.
            entity.Saettigungswassergehalt = ExportedElement.GetNullableRowValue<double>(row, "SaturationWaterContent");
        }
    }
}
