/*
 * Exports sanitary catchment polygons as GipsEinzugsflaecheDO entities. Each entity gets a fixed
 * type and dry weather flag, the descriptive text columns, and the ESRI geometry converted in the
 * calculation spatial reference. It also gets its area in hectares and the id of the inlet it
 * drains to.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7SanitaryCatchmentExporter : He7IndependentElementExporter<GipsEinzugsflaecheDO>
    {
        public He7SanitaryCatchmentExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.SanitaryCatchments.ELEMENT_NAME];
        }

        /// <summary>
        /// Switches on group filtering in the base exporter for this element.
        /// </summary>
        protected override bool SupportsGroupFiltering
        {
            get
            {
                return true;
            }
        }

        protected override void Assign(GipsEinzugsflaecheDO entity, IRowBuffer row)
        {
            // Type and the dry weather flag are constants, not read from the row, so every
            // exported catchment receives them.
            entity.Typ = EGipsEinzugsflaechenTyp.Entwaesserung;
            entity.IsTwEinzugsflaeche = true;
            entity.Name = ExportedElement.GetRowValue<string>(row, "SanitaryCatchmentID");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
            entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
            entity.AlkisId = ExportedElement.GetRowValue<string>(row, "Kennzeichen");
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row, Structure.CalculationSpatialReference);
            // The size is computed from the row geometry in the calculation reference rather than
            // read from a column, so it always follows the exported shape.
            entity.Groesse = AreaHelper.GetAreaInHa(row, Structure.CalculationSpatialReference);
            entity.Haltung = ExportedElement.GetRowValue<string>(row, "InletID");
        }

    }
}
