/*
 * Maps each risk-class row field by field onto a RisikoklasseDO, reading columns by name through
 * the exported element.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RiskClassExporter : He7IndependentElementExporter<RisikoklasseDO>
    {
        public He7RiskClassExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.RiskClass.ELEMENT_NAME];
        }

        protected override void Assign(RisikoklasseDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Kommentar");
            entity.Auswirkung = ExportedElement.GetRowValue<string>(row, "Auswirkung");
            entity.Ort = ExportedElement.GetRowValue<string>(row, "Ort");
            // The type is read with the OrDefault getter. The two permitted frequencies use the
            // nullable getter, so they can stay null when the column holds no value.
            entity.RisikoklasseTyp = ExportedElement.GetRowValueOrDefault<ERisikoklasse>(row, "Typ");
            entity.UeberflutHaeufigkeit = ExportedElement.GetNullableRowValue<double>(row, "Zulaessige_Ueberflutungshaeufigkeit");
            entity.UeberstauHaeufigkeit = ExportedElement.GetNullableRowValue<double>(row, "Zulaessige_Ueberstauhaeufigkeit");

        }
    }
}
