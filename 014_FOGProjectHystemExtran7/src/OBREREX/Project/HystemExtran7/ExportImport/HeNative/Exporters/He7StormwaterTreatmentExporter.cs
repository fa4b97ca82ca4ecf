/*
 * Maps each stormwater treatment feature row onto a RegenwasserbehandlungDO. Plain fields are
 * copied directly. Planning state and treatment type are translated through
 * He7NativeDomainsConverter. The feature's point shape supplies the X/Y coordinates. The exporter
 * also opts into group filtering.
 */
#region

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер элементов очистки дождевых сточных вод.
    /// </summary>
    internal sealed class He7StormwaterTreatmentExporter : He7IndependentElementExporter<RegenwasserbehandlungDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7StormwaterTreatmentExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7StormwaterTreatmentExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["StormwaterTreatment"];
        }

        /// <summary>
        /// Returns true, so this element takes part in the base exporter's group filtering.
        /// </summary>
        protected override bool SupportsGroupFiltering => true;

        /// <summary>
        /// Базовое сопоставление перенесённых значений полей на свойства объекта HE7.
        /// </summary>
        protected override void Assign(RegenwasserbehandlungDO entity, IRowBuffer row)
        {
            // Text references use GetRowValue, while numeric, flag and enum fields use
            // GetRowValueOrDefault, whose results are assigned to non-nullable properties.
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Drainage = ExportedElement.GetRowValueOrDefault<short>(row, "DrainagePercentage");
            entity.Drosselleistung = ExportedElement.GetRowValueOrDefault<double>(row, "ThrottleFlowRate");
            entity.Flaeche1qm = ExportedElement.GetRowValueOrDefault<double>(row, "Area1");
            entity.Flaeche2qm = ExportedElement.GetRowValueOrDefault<double>(row, "Area2");
            entity.Haltung = ExportedElement.GetRowValue<string>(row, "InletID");
            entity.HydrLeitfaehigkeit1 = ExportedElement.GetRowValueOrDefault<double>(row, "HydraulicConductivity1");
            entity.HydrLeitfaehigkeit2 = ExportedElement.GetRowValueOrDefault<double>(row, "HydraulicConductivity2");
            // Both planning state and type are first read as project enums. They are then
            // converted to their HE7 native counterparts.
            entity.Planungsstatus = He7NativeDomainsConverter.GetNativeHe7PlaningState(ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
            entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7StormwaterTreatmentType(ExportedElement.GetRowValueOrDefault<StormwaterTreatmentType>(row, "Type"));
            entity.UeberlaufInKanalnetz = ExportedElement.GetRowValueOrDefault<bool>(row, "OverflowToSewerSystem");
            entity.UeberlaufMuldeRigole = ExportedElement.GetRowValueOrDefault<bool>(row, "OverflowTroughToDitch");
            entity.Volumen1 = ExportedElement.GetRowValueOrDefault<double>(row, "Volume1");
            entity.Volumen2 = ExportedElement.GetRowValueOrDefault<double>(row, "Volume2");
            // In this method, this is the only value read as nullable. An empty field therefore
            // stays null instead of being turned into a number.
            entity.MaxAbflussspende = ExportedElement.GetNullableRowValue<double>(row, "MaxCatchmentYieldFactor");
            entity.MinDrosselleistung = ExportedElement.GetRowValueOrDefault<double>(row, "MinThrottleFlowRate");
            entity.FaktorVerdunstung = ExportedElement.GetRowValueOrDefault<double>(row, "EvaporationFactor");
            entity.Zeitmuster = ExportedElement.GetRowValue<string>(row, "TimePatternId");
            entity.EntleerungBeiRegen = ExportedElement.GetRowValueOrDefault<bool>(row, "EmptyingDuringRain");
            // The emptying type is read straight into the HE7 enum, without going through the
            // domain converter.
            entity.EntleerungTyp = ExportedElement.GetRowValueOrDefault<EEntleerungRWN>(row, "EmptyingType");
            entity.EntleerungDirekt = ExportedElement.GetRowValueOrDefault<double>(row, "EmptyingDirect");
            entity.EntleerungAnzEinwohner = ExportedElement.GetRowValueOrDefault<int>(row, "EmptyingNumberOfInhabitants");
            entity.EntleerungWasserverbrauch = ExportedElement.GetRowValueOrDefault<double>(row, "EmptyingWaterConsumption");
            entity.DraenrohrsohleUeberRigolensohle = ExportedElement.GetRowValueOrDefault<double>(row, "DrainPipeElevationAboveDitchInvert");

            // Coordinates come from the geometry after all attribute fields are set.
            AssignCoordinatesFromGeometry(entity, row);
        }

        private void AssignCoordinatesFromGeometry(RegenwasserbehandlungDO entity, IRowBuffer row)
        {
            // The casts need the row to be an IFeatureBuffer whose shape is an IPoint. Any other
            // runtime type makes the cast throw InvalidCastException.
            var featureBuffer = (IFeatureBuffer)row;
            var point = (IPoint)featureBuffer.Shape;

            // Both coordinates start at 0 and stay 0 when the point is null or empty. The entity
            // always receives a value.
            var xCooridnare = 0d;
            var yCoordinate = 0d;

            if (!point.IsNullOrEmpty())
            {
                xCooridnare = point.X;
                yCoordinate = point.Y;
            }

            entity.XKoordinate = xCooridnare;
            entity.YKoordinate = yCoordinate;
        }
    }
}
