/*
 * Exports one sanitary runoff area for each connection point row, reading the connection point
 * element rather than an area layer. GetId and Assign build the same name by appending the "_SW"
 * suffix to the connection point id. IgnoreInserting drops a row when the base rule rejects it,
 * when its total area is null or zero, or when its sewer type is not sanitary. Assign fills the
 * area with fixed runoff parameters and takes only the name, pipe reference and size from the row.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7SanitaryRunoffAreaExporter : He7IndependentElementExporter<FlaecheDO>
    {
        /// <summary>
        /// Shared by GetId and Assign so the id and the written Name stay equal, e.g. id "M12"
        /// gives "M12_SW".
        /// </summary>
        private const string SANITARY_AREA_NAME_FORMAT = "{0}_SW";

        #region Public Constructors

        public He7SanitaryRunoffAreaExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
        }

        #endregion

        #region Protected Methods

        protected override string GetId(ESRI.ArcGIS.Geodatabase.IRow row)
        {
            string nativeManholeName = base.GetId(row);

            // A null id passes through as null, so no bare "_SW" name is made for a row without an
            // id.
            if (nativeManholeName == null) {
                return null;
            }
            return string.Format(SANITARY_AREA_NAME_FORMAT, nativeManholeName);
        }

        protected override bool IgnoreInserting(ESRI.ArcGIS.Geodatabase.IRow row)
        {
            // A missing area reads as 0, so null and zero areas are both skipped.
            double totalArea = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ConnectionPoints.TOTAL_AREA) ?? 0;
            HeSewerType? sewerType = ExportedElement.GetNullableRowValue<HeSewerType>(row, He7StructureConstants.ConnectionPoints.TYPE);
            return base.IgnoreInserting(row)
                  || totalArea == 0
                  || sewerType != HeSewerType.SanitarySewer;
        }

        protected override void Assign(FlaecheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            string manholeName = ExportedElement.GetRowValue<string>(row, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID);
            double totalArea = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ConnectionPoints.TOTAL_AREA) ?? 0;
            HeSewerType? sewerType = ExportedElement.GetNullableRowValue<HeSewerType>(row, He7StructureConstants.ConnectionPoints.TYPE);
            // The area is forced to 0 for any non-sanitary row that still reaches Assign.
            if (sewerType != HeSewerType.SanitarySewer) {
                totalArea = 0;
            }

            entity.Name = string.Format(SANITARY_AREA_NAME_FORMAT, manholeName);
            entity.Kommentar = string.Empty;
            entity.Haltung = manholeName;
            // These runoff parameters are the same for every exported area and are not read from
            // the row.
            entity.AnzahlSpeicher = 3;
            entity.Speicherkonstante = 0.001;
            entity.Schwerpunktlaufzeit = 0;
            entity.LaengsteFliesszeitKanal = 0;
            entity.FliesszeitOberflaeche = 0;
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7AreaType(He7AreaType.Shape);
            entity.Parametersatz = null;
            entity.Neigungsklasse = He7NativeDomainsConverter.GetNativeHe7SlopeClass(HeSlopeClass._2_5);
            entity.Groesse = totalArea;
        }

        #endregion
    }
}
