/*
 * Fills a model generator parameter set from one geodatabase row. Each entity property is read
 * from one column named by a constant in He7StructureConstants.ModelGeneratorParameterSet. Text
 * columns are copied as returned. Every numeric and switch column is read as nullable and
 * collapsed with GetValueOrDefault, so the entity never receives null for them.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for model generator parameter sets.
    /// </summary>
    internal class He7ModelGeneratorParameterSetExporter : He7IndependentElementExporter<ModellgeneratorparametersatzDO>
    {
        /// <inheritdoc />
        public He7ModelGeneratorParameterSetExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.ModelGeneratorParameterSet.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(ModellgeneratorparametersatzDO entity, IRowBuffer row)
        {
            // The four text columns are copied as returned by GetRowValue, with no defaulting or
            // trimming.
            entity.Name = ExportedElement.GetRowValue<string>(row, He7StructureConstants.ModelGeneratorParameterSet.NAME);
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, He7StructureConstants.ModelGeneratorParameterSet.COMMENT);
            entity.NameModellVerzeichnis = ExportedElement.GetRowValue<string>(row, He7StructureConstants.ModelGeneratorParameterSet.MODEL_OUTPUT_NAME);
            entity.HoehendatenVerzeichnis = ExportedElement.GetRowValue<string>(row, He7StructureConstants.ModelGeneratorParameterSet.ELEVATION_DATA_DIRECTORY);
            // Each numeric setting is read as a nullable double and collapsed with
            // GetValueOrDefault, so an empty cell becomes 0.0 with no unit conversion or range
            // check. Property and column names do not match one to one, for example Aufloesung
            // comes from SUPERBIN_SPACING, so keep each pair intact when editing.
            entity.Aufloesung = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SUPERBIN_SPACING).GetValueOrDefault();
            entity.Generalisierungslaenge = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.GENERALIZATION_LENGTH).GetValueOrDefault();
            entity.GeneralisierungslaengeBk = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.GENERALIZATION_LENGTH_CURBS).GetValueOrDefault();
            // FangDistanzKnotenKnoten reads SNAP_DISTANCE_NODE_NODE and FangDistanzKnotenKante
            // reads SNAP_DISTANCE_NODE_EDGE; swapping the constants would silently swap the two
            // values.
            entity.FangDistanzKnotenKnoten = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SNAP_DISTANCE_NODE_NODE).GetValueOrDefault();
            entity.FangDistanzKnotenKante = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SNAP_DISTANCE_NODE_EDGE).GetValueOrDefault();
            entity.AbstandStuetzpunkte = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.INTERPOLATION_SPACING).GetValueOrDefault();
            // GewuenschteZellgroesse is read from TARGET_TRIANGLE_AREA; a missing value arrives as
            // 0.0 like the others.
            entity.GewuenschteZellgroesse = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.TARGET_TRIANGLE_AREA).GetValueOrDefault();
            entity.Glaettungslaenge = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SMOOTHING_LENGTH).GetValueOrDefault();
            entity.Glaettungsweite = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SMOOTHING_STRETCH).GetValueOrDefault();
            entity.UngenauigkeitBordsteinkanten = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.CURB_UNCERTAINTY).GetValueOrDefault();
            entity.AnomalieToleranzHoehenpunkte = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.DELETE_PEAKS_VALUE).GetValueOrDefault();
            entity.GlaettungsmassSenken = ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.ModelGeneratorParameterSet.SINK_SMOOTH_DEPTH).GetValueOrDefault();
            // The switches are nullable bools collapsed with GetValueOrDefault, so an empty cell
            // yields false.
            entity.Abflussbildung_2D = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.RUNOFF_GENERATION_2D).GetValueOrDefault();
            entity.Gebaeude = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.BUILDINGS).GetValueOrDefault();
            entity.Bruchkanten = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.BREAKLINES).GetValueOrDefault();
            entity.Strasseneinlaeufe = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.INLETS).GetValueOrDefault();
            entity.Massnahmen = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.MEASURES).GetValueOrDefault();
            entity.Detailgebiete = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.DETAILED_ZONES).GetValueOrDefault();
            entity.Kontrollquerschnitte = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.CONTROL_SECTIONS).GetValueOrDefault();
            entity.Randbedingungen = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.BOUNDARY_CONDITIONS).GetValueOrDefault();
            // GebaeudeAlsErhoehung is read from its own column, independently of Gebaeude above;
            // neither value is derived from the other here.
            entity.GebaeudeAlsErhoehung = ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.ModelGeneratorParameterSet.BUILDINGS_AS_ELEVATION).GetValueOrDefault();
        }
    }
}
