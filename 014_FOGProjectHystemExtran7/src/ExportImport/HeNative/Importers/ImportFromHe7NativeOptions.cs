/*
 * Builds the list of section importers used by a native import. Each public Add method wraps one
 * or more importer types in He7NativeSectionExporterImporterOptions and hands them to the
 * inherited AddSection. AddSections maps a caller's set of HeNativeImportSection values to those
 * methods, with null standing for every section, and AddStandardSections is the shortcut for that
 * null case. Some values expand to several importers; NetworkElements, for example, fans out to
 * one method per element kind. The order in which importers are added is fixed by this class
 * rather than by the caller, and ImportMode and MergeGroups are set next to that list.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Sealed, so the section list can be extended only through the public Add methods here or
    /// through members of the base class.
    /// </summary>
    public sealed class ImportFromHe7NativeOptions: He7ConverterOptions
    {
        /// <summary>
        /// New instances start in NewOrReplace mode. This constructor adds no section itself, so
        /// callers still have to call AddStandardSections, AddSections or one of the single Add
        /// methods.
        /// </summary>
        public ImportFromHe7NativeOptions()
        {
            ImportMode = He7NativeImportExportMode.NewOrReplace;
        }

        /// <summary>
        /// Same as AddSections(null), which adds every section in the fixed order of AddSections.
        /// Calling it after other Add calls passes those importer types to AddSection a second
        /// time.
        /// </summary>
        public void AddStandardSections()
        {
            AddSections(null);
        }

        /// <summary>
        /// A null collection selects every section, while a non-null one selects only the listed
        /// members, so an empty collection adds nothing. Duplicates in the collection have no
        /// effect, because each member is tested once with Contains. The if-blocks, not the
        /// collection, decide the order of AddSection calls: passing {Notes, KostraData} still adds
        /// the KostraData importer first and the note importer last.
        /// </summary>
        public void AddSections(IEnumerable<HeNativeImportSection> sections)
        {
            // Stored once so that each later test can short-circuit before calling Contains. The
            // first test checks sections == null directly, which gives the same result.
            bool addAllSections = sections == null;

            // When the collection is null, the || short-circuits before Contains is reached, so
            // none of these tests dereferences null. LINQ Contains walks the sequence on each test
            // unless it implements ICollection<T>, so a lazily built sequence is enumerated once
            // per check.
            if (sections == null || sections.Contains(HeNativeImportSection.KostraData))
                AddKostraDataSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.SoilTypes))
                AddSoilTypeSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Evaporations))
                AddEvaporationSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Pollutants))
                AddPollutantSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.RunoffParameters))
                AddRunoffParametersSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Streets))
                AddStreetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.RiskClasses))
                AddRiskClassSection();

            // This one value adds two importers, open-channel sections followed by special cross
            // sections (see AddCrossSectionsSection).
            if (addAllSections || sections.Contains(HeNativeImportSection.CrossSectionsSections))
                AddCrossSectionsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Raingauges))
                AddRaingaugeSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.RainSeries))
                AddRainSerieSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.RainRaster))
                AddRainRasterSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.MeasurementData))
                AddMeasurementDataSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.DryWeatherFlowPattern))
                AddDryWeatherFlowPatternSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.SettlementType))
                AddSettlementTypeSection();
            if (addAllSections || sections.Contains(HeNativeImportSection.Rules))
                AddRuleSection();

            // Expands to every element kind in AddNetworkElementsSection: fourteen add calls,
            // starting with manholes and ending with connection points.
            if (addAllSections || sections.Contains(HeNativeImportSection.NetworkElements))
                AddNetworkElementsSection();

            // Areas goes through AddSiteAreaSection, which adds five area importers rather than
            // one.
            if (addAllSections || sections.Contains(HeNativeImportSection.Areas))
                AddSiteAreaSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.ExternalAreas))
                AddExternalAreaSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Catchments))
                AddCatchmentSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.PointSources))
                AddPointSourceSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.StormwaterTreatments))
                AddStormwaterTreatmentSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.CrossSectionLists ))
                AddCrossSectionListSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Groups))
                AddGroupSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Bauwerke))
                AddBauwerkSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.HystemParameterSets))
                AddHystemParameterSetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.ExtranParameterSets))
                AddExtranParameterSetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.ZebevParameterSets))
                AddZebevParameterSetSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.OtterKoenigerParameterSets))
                AddOtterKoenigerParameterSetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.LangzeitParameterSets))
                AddLangzeitParameterSetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.Extran2DParameterSets))
                AddExtran2DParameterSetsSection();

            // Configuration is added before definitions here, even though the two methods are
            // declared in the opposite order further down.
            if (addAllSections || sections.Contains(HeNativeImportSection.LongitudinalSectionConfiguration))
                AddLongitudinalSectionConfigurationSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.LongitudinalSectionDefinitions))
                AddLongitudinalSectionDefinitionSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.DesignParameterSets))
                AddDesignParameterSetsSection();

            if (addAllSections || sections.Contains(HeNativeImportSection.StreetInlets))
                AddStreetInletSection();

            // Notes is tested last, so when every section is selected the note importer is the
            // final one added.
            if (addAllSections || sections.Contains(HeNativeImportSection.Notes))
                AddNoteSection();
        }

        /// <summary>
        /// Set to NewOrReplace by the constructor. As a plain auto-property, any later assignment
        /// replaces it without validation.
        /// </summary>
        public He7NativeImportExportMode ImportMode { get; set; }
        /// <summary>
        /// Defaults to false, the default for a bool auto-property. Setting it does not change
        /// which importers AddGroupSection adds.
        /// </summary>
        public bool MergeGroups { get; set; }

        /// <summary>
        /// Adds every network-element importer in one fixed sequence. Each step is also public, so
        /// a caller can add a single element kind instead of the whole set.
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
            // The pipe-loss importer is added after all the pipe and structure sections above; its
            // method name has no Section suffix, unlike its neighbours.
            AddPipeLosses();
            AddConnectionPointSection();
        }

        public void AddManholeSection()
        {
            // Passes the importer's Type, not an instance, to the options object, which then goes
            // to the inherited AddSection. Every single-importer method below follows the same
            // pattern with a different type.
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PureManholesImporter)));
        }

        public void AddBasinSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7BasinImporter)));
        }

        public void AddSoakawaySection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SoakawayImporter)));
        }

        public void AddOutletSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7OutletImporter)));
        }

        public void AddPipeSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PurePipesImporter)));
        }
        
        public void AddPipeLosses()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PipeLossesImporter)));
        }

        public void AddPumpSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PumpImporter)));
        }

        public void AddWeirSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7WeirImporter)));
        }

        public void AddThrottleSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ThrottleImporter)));
        }

        public void AddValveSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ValveImporter)));
        }

        public void AddOrificeSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7OrificeImporter)));
        }

        public void AddHControllersSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7HControllerImporter)));
        }

        public void AddQControllersSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7QControllerImporter)));
        }

        public void AddConnectionPointSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ConnectionPointImporter)));
        }

        /// <summary>
        /// Selecting Pollutants brings in two importers, the pollutant importer and then the
        /// runoff-pollutant importer, in that order.
        /// </summary>
        public void AddPollutantSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PollutantImporter)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RunoffPollutantImporter)));
        }

        /// <summary>
        /// Already includes both importers that AddSpecialCrossSectionsSection and
        /// AddOpenChannelSectionsSection add. Calling this together with either of them passes the
        /// same importer type to AddSection twice.
        /// </summary>
        public void AddCrossSectionsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7OpenChannelSectionImporter)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SpecialCrossSectionSectionImporter)));
        }

        /// <summary>
        /// AddSections never calls this method; there the special cross-section importer is reached
        /// only through AddCrossSectionsSection.
        /// </summary>
        public void AddSpecialCrossSectionsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SpecialCrossSectionSectionImporter)));
        }

        /// <summary>
        /// Like the special cross-section variant, this is not called by AddSections, which reaches
        /// the same type only through AddCrossSectionsSection.
        /// </summary>
        public void AddOpenChannelSectionsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7OpenChannelSectionImporter)));
        }

        public void AddZebevParameterSetSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ZebevParameterSetImporter)));
        }

        public void AddRunoffParametersSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RunoffParametersImporter)));
        }

        public void AddStreetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7StreetsSectionImporter)));
        }

        public void AddRiskClassSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RiskClassImporter)));
        }

        public void AddKostraDataSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7KostraDataImporter)));
        }

        public void AddRaingaugeSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RaingaugeSectionImporter)));
        }

        public void AddRainSerieSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RainSeriesImporter)));
        }

        public void AddMeasurementDataSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7MeasturementDataImporter)));
        }

        public void AddRainRasterSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RainRasterImporter)));
        }

        public void AddSettlementTypeSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SettlementTypeImporter)));
        }

        public void AddDryWeatherFlowPatternSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7DryWeatherFlowImporter)));
        }

        public void AddRuleSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7RuleImporter)));
        }

        /// <summary>
        /// Adds five area importers in sequence: virtual areas first, then buildings, road areas,
        /// green areas and water areas.
        /// </summary>
        public void AddSiteAreaSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7AreaImporterVirtualArea)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7AreaImporterForBuildings)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7AreaImporterForRoadAreas)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7AreaImporterForGreenAreas)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7AreaImporterForWaterAreas)));
        }

        public void AddPointSourceSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7PointSourceImporter)));
        }

        public void AddStormwaterTreatmentSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7StormwaterTreatmentImporter)));
        }

        public void AddExternalAreaSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ExternalAreaImporter)));
        }

        /// <summary>
        /// Selecting Catchments adds two importers, the catchment importer and then the
        /// sanitary-catchment importer.
        /// </summary>
        public void AddCatchmentSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7CatchmentImporter)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SanitaryCatchmentImporter)));
        }

        public void AddSoilTypeSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7SoilTypeImporter)));
        }

        public void AddEvaporationSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7EvaporationImporter)));
        }

        public void AddHystemParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7HystemParameterSetsImporter)));
        }

        public void AddExtranParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7ExtranParameterSetsImporter)));
        }

        public void AddOtterKoenigerParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7OtterKoenigerParameterSetsImporter)));
        }

        public void AddLangzeitParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7LangzeitParameterSetsImporter)));
        }

        /// <summary>
        /// Selected by Extran2DParameterSets in AddSections, although the importer type it
        /// registers is He7Simulation2DImporter.
        /// </summary>
        public void AddExtran2DParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7Simulation2DImporter)));
        }

        public void AddDesignParameterSetsSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7DesignParameterSetsImporter)));
        }

        public void AddCrossSectionListSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7CrossSectionListImporter)));
        }

        public void AddLongitudinalSectionDefinitionSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7LongitudinalSectionDefinitionImporter)));
        }

        public void AddLongitudinalSectionConfigurationSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7LongitudinalSectionConfigurationImporter)));
        }

        /// <summary>
        /// Groups brings in two importers, the groups importer first and the meta-group importer
        /// second.
        /// </summary>
        public void AddGroupSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7GroupsImporter)));
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7MetaGroupImporter)));
        }

        public void AddBauwerkSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7BauwerkImporter)));
        }

        public void AddStreetInletSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7StreetInletImporter)));
        }

        /// <summary>
        /// Last of the section methods in AddSections order, reached through the Notes check.
        /// </summary>
        public void AddNoteSection()
        {
            AddSection(new He7NativeSectionExporterImporterOptions(typeof(He7NoteImporter)));
        }
    }
}
