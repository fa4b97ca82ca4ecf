using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Collects the section exporters to run for a native export, plus the mode for a target that
    /// already exists. Each Add method only registers exporter types; nothing is written until the
    /// options are used.
    /// </summary>
    public sealed class ExportToHe7NativeOptions : He7ConverterOptions
    {
        public ExportToHe7NativeOptions(IFogProject project)
        {
            ExportMode = He7NativeImportExportMode.NewOrReplace;
        }

        /// <summary>
        /// Decides how exported items meet a target that exists; the constructor sets NewOrReplace,
        /// so the target is created anew unless this is changed.
        /// </summary>
        public He7NativeImportExportMode ExportMode { get; set; }

        /// <summary>
        /// Expands the single network choice into one exporter per element kind, manholes first.
        /// </summary>
        public void AddNetworkElementsSection()
        {
            AddManholeSection();
            AddBasinSection();
            AddSoakawaySection();
            AddOutletSection();
            AddPipeSection();
            AddOrificeSection();
            AddWeirSection();
            AddPumpSection();
            AddThrottleSection();
            AddValveSection();
            AddQControllersSection();
            AddHControllersSection();
            AddPipeLosses();
        }

        public void AddManholeSection() => Add(typeof(He7PureManholeExporter));

        public void AddBasinSection() => Add(typeof(He7BasinExporter));

        public void AddSoakawaySection() => Add(typeof(He7SoakawayExporter));

        public void AddOutletSection() => Add(typeof(He7OutletExporter));

        public void AddPipeSection() => Add(typeof(He7PurePipeExporter));

        public void AddOrificeSection() => Add(typeof(He7OrificeExporter));

        public void AddWeirSection() => Add(typeof(He7WeirExporter));

        public void AddPumpSection() => Add(typeof(He7PumpExporter));

        public void AddThrottleSection() => Add(typeof(He7ThrottleExporter));

        public void AddValveSection() => Add(typeof(He7ValveExporter));

        public void AddQControllersSection() => Add(typeof(He7QControllerExporter));

        public void AddHControllersSection() => Add(typeof(He7HControllerExporter));

        public void AddPipeLosses() => Add(typeof(He7PipeLossExporter));

        public void AddPollutantSection() => Add(typeof(He7PollutantExporter));

        public void AddRunoffPollutantSection() => Add(typeof(He7RunoffPollutantExporter));

        public void AddSpecialCrossSections() => Add(typeof(He7SpecialCrossSectionExporter));

        public void AddSpecialCrossSectionsSection() => AddSpecialCrossSections();

        public void AddOpenChannels() => Add(typeof(He7OpenChannelExporter));

        public void AddRunoffParameterSection() => Add(typeof(He7RunoffParametersExporter));

        public void AddStreets() => Add(typeof(He7StreetExporter));

        public void AddRiskClassSection() => Add(typeof(He7RiskClassExporter));

        public void AddKostraDataSection() => Add(typeof(He7KostraDataExporter));

        public void AddRaingauges() => Add(typeof(He7RaingaugeExporter));

        public void AddRainSerieSection() => Add(typeof(He7RainSeriesExporter));

        public void AddMeasurmentDataSection() => Add(typeof(He7MeasurementDataExporter));

        public void AddSettlementTypes() => Add(typeof(He7SettlementTypeExporter));

        public void AddDryWeatherFlowSection() => Add(typeof(He7DryWeatherFlowExporter));

        public void AddBuildingAreaSection() => Add(typeof(He7BuildingAreaExporter));

        public void AddRoadAreaSection() => Add(typeof(He7RoadAreaExporter));

        public void AddGreenSection() => Add(typeof(He7GreenAreaExporter));

        public void AddWaterAreaSection() => Add(typeof(He7WaterAreaExporter));

        public void AddVirtualAreaSection() => Add(typeof(He7VirtualAreaExporter));

        public void AddPointSourceSection() => Add(typeof(He7PointSourceExporter));

        public void AddStormwaterTreatmentSection() => Add(typeof(He7StormwaterTreatmentExporter));

        /// <summary>
        /// Storm catchments and sanitary catchments are exported together.
        /// </summary>
        public void AddCatchmentSection()
        {
            Add(typeof(He7CatchmentExporter));
            Add(typeof(He7SanitaryCatchmentExporter));
        }

        public void AddSoilTypeSection() => Add(typeof(He7SoilTypeExporter));

        public void AddEvaporationSection() => Add(typeof(He7EvaporationExporter));

        public void AddLongitudinalSectionSection() => Add(typeof(He7LongitudinalSectionDefinitionExporter));

        public void AddLongitudinalSectionConfigurationSection() => Add(typeof(He7LongitudinalSectionConfigurationExporter));

        /// <summary>
        /// Groups and the meta groups built on them are exported together.
        /// </summary>
        public void AddGroupSection()
        {
            Add(typeof(He7GroupsExporter));
            Add(typeof(He7MetaGroupExporter));
        }

        public void AddBauwerkSection() => Add(typeof(He7BauwerkExporter));

        private void Add(System.Type sectionExporterType)
        {
            AddSection(new He7NativeSectionExporterImporterOptions(sectionExporterType));
        }
    }
}
