/*
 * Translates each runoff-parameter row into an AbflussParameterDO for the native model, one column
 * per entity property. Numeric and flag columns are read with the OrDefault getter. The area type
 * is mapped from the project's domain enum to the native one. The design rain yield is the only
 * value read as nullable.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RunoffParametersExporter : He7IndependentElementExporter<AbflussParameterDO>
    {
        public He7RunoffParametersExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.RunoffParameters.ELEMENT_NAME];
        }

        protected override void Assign(AbflussParameterDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            // Coefficients, losses and storage values are copied as stored; no unit conversion or
            // range check happens here.
            entity.AbflussbeiwertAnfang = ExportedElement.GetRowValueOrDefault<double>(row, "RunoffCoefficientStart");
            entity.AbflussbeiwertEnde = ExportedElement.GetRowValueOrDefault<double>(row, "RunoffCoefficientEnd");
            entity.Muldenverlust = ExportedElement.GetRowValueOrDefault<double>(row, "DepressionLosses");
            entity.Benetzungsverlust = ExportedElement.GetRowValueOrDefault<double>(row, "WettingLosses");
            entity.SpeicherkonstanteKonstant = ExportedElement.GetRowValueOrDefault<bool>(row, "StorageCoefficientConstant");
            entity.CharakteristischeRegenspende = ExportedElement.GetRowValueOrDefault<double>(row, "CharacteristicRainfall");
            entity.SpeicherkonstanteMin = ExportedElement.GetRowValueOrDefault<double>(row, "StorageCoefficientMin");
            entity.SpeicherkonstanteMax = ExportedElement.GetRowValueOrDefault<double>(row, "StorageCoefficientMax");
            entity.BenetzungSpeicherStart = ExportedElement.GetRowValueOrDefault<double>(row, "WettingStorageStart");
            entity.MuldenauffuellgradStart = ExportedElement.GetRowValueOrDefault<double>(row, "DepressionStorageStart");
            // Two steps: the column is read as the project-side He7AreaType, then
            // He7NativeDomainsConverter maps it to the native type the entity expects.
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7AreaType(ExportedElement.GetRowValueOrDefault<He7AreaType>(row, "Type"));
            entity.Bodenklasse = ExportedElement.GetRowValue<string>(row, "SoilType");
            // InterceptionUsage feeds JahresgangVerluste; the names differ, so keep this pairing
            // when editing.
            entity.JahresgangVerluste = ExportedElement.GetRowValueOrDefault<bool>(row, "InterceptionUsage");
            // Only this field uses the nullable getter, so a missing design rain yield can stay
            // unset instead of receiving the getter's default.
            entity.Bemessungsregenspende = ExportedElement.GetNullableRowValue<double>(row, "DesignRainYieldFactor");
        }
    }
}
