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
            // Each row becomes one model generator parameter set, named by its parameter set ID.
            ExportedElement = Structure[ElementDefinitionNames.ModelGeneratorParameters];
        }

        /// <inheritdoc />
        protected override void Assign(ModellgeneratorparametersatzDO entity, IRowBuffer row)
        {
            // The name and text columns are copied unchanged and may be null.
            entity.Name = ExportedElement.GetRowValue<string>(row, ModelGeneratorParametersLayer.ModelGeneratorParametersetID);
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, ModelGeneratorParametersLayer.Comment);
            entity.NameModellVerzeichnis = ExportedElement.GetRowValue<string>(row, ModelGeneratorParametersLayer.ModelOutputName);
            entity.HoehendatenVerzeichnis = ExportedElement.GetRowValue<string>(row, ModelGeneratorParametersLayer.ElevationDataDirectory);
            // Each missing numeric parameter becomes 0.0. A zero resolution, cell size or snap
            // distance is therefore exported as given and is not replaced by a generator default
            // here.
            entity.Aufloesung = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.Resolution).GetValueOrDefault();
            entity.Generalisierungslaenge = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.GeneralizationLength).GetValueOrDefault();
            entity.GeneralisierungslaengeBk = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.GeneralizationLengthCurbs).GetValueOrDefault();
            // Both snap distances, node to node and node to edge, are read separately, and each
            // falls back to 0.0 on its own.
            entity.FangDistanzKnotenKnoten = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.SnapDistanceNodeNode).GetValueOrDefault();
            entity.FangDistanzKnotenKante = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.SnapDistanceNodeEdge).GetValueOrDefault();
            entity.AbstandStuetzpunkte = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.InterpolationSpacing).GetValueOrDefault();
            entity.GewuenschteZellgroesse = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.TargetTriangleArea).GetValueOrDefault();
            entity.Glaettungslaenge = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.SmoothingLength).GetValueOrDefault();
            entity.Glaettungsweite = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.SmoothingStretch).GetValueOrDefault();
            entity.UngenauigkeitBordsteinkanten = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.CurbUncertainty).GetValueOrDefault();
            // The peak and sink tolerances are copied unchanged with no range check, so any stored
            // value, including 0.0 or a negative number, reaches the entity.
            entity.AnomalieToleranzHoehenpunkte = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.DeletePeaksValue).GetValueOrDefault();
            entity.GlaettungsmassSenken = ExportedElement.GetNullableRowValue<double>(row, ModelGeneratorParametersLayer.SinkSmoothDepth).GetValueOrDefault();
            // Each missing feature flag becomes false, so an empty column excludes that input from
            // model generation.
            entity.Abflussbildung_2D = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.Consider2DRunoffGeneration).GetValueOrDefault();
            entity.Gebaeude = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.Buildings).GetValueOrDefault();
            entity.Bruchkanten = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.Breaklines).GetValueOrDefault();
            entity.Strasseneinlaeufe = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.Inlets).GetValueOrDefault();
            entity.Massnahmen = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.Measures).GetValueOrDefault();
            entity.Detailgebiete = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.DetailedZones).GetValueOrDefault();
            entity.Kontrollquerschnitte = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.ControlSections).GetValueOrDefault();
            entity.Randbedingungen = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.BoundaryConditions).GetValueOrDefault();
            // The buildings-as-elevation flag is read independently of the buildings flag; no
            // combination of the two is checked here.
            entity.GebaeudeAlsErhoehung = ExportedElement.GetNullableRowValue<bool>(row, ModelGeneratorParametersLayer.BuildingsAsElevation).GetValueOrDefault();
        }
    }
}
