namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Warnings that may occur during import.
    /// </summary>
    public enum HeImportWarnings
    {
        /// <summary>
        /// No warnings.
        /// </summary>
        None = 0,

        /// <summary>
        /// Manhole or pipe from source not found in existing structures or pipes in update mode
        /// and not added to target.
        /// </summary>
        CouldNotAddStructureInUpdateMode,

        /// <summary>
        /// Some pipes were created due to defined structures into target GDB
        /// </summary>
        SomePipesWereTurnedToStructure,

        /// <summary>
        /// Some structures into target GDB were changed to the ordinary pipe due to source types of objects 
        /// </summary>
        SomeStructuresWereChangedToOrdinaryPipe,

        /// <summary>
        /// Some structures into target GDB were skipped because source structures with the same name have the types 
        /// that cannot be imported
        /// </summary>
        SomeStructuresWereChangedToOrdinaryManholes,

        /// <summary>
        /// Some pipes with structures into target GDB is imported as ordinary pipes. Source structure for pipes
        /// not found because contain not-importable types.
        /// </summary>
        SomePipesDefinedAsStructureWereImportedAsOrdinaryPipes,

        /// <summary>
        /// Element cannot be added to the target GDN because one its manholes not found in the target GDB in update
        /// mode
        /// </summary>
        CouldNotAddManholeElementInUpdateMode,

        /// <summary>
        /// One or more manholes in the source of one or more elements not found in target GDB in update
        /// mode. Corresponding manhole removed.
        /// </summary>
        SomeManholeElementsWereRemoved,

        /// <summary>
        /// Some structure from source is not imported because it is a part of element which has some manholes 
        /// that contain not-importable types
        /// </summary>
        CannotImportElementWithoutManhole,

        /// <summary>
        /// Structure from source cannot be imported because there is not corresponding pipe
        /// into target GDB in Update mode
        /// </summary>
        CouldNotAddStructureWithoutPipe,

        /// <summary>
        /// Structure cannot be imported because corresponding pipe does not contain the references
        /// to the upper or lower manhole
        /// </summary>
        CouldNotAddStructureWithoudUpperOrLowerManhole,

        /// <summary>
        /// Structure cannot be imported because it does not have name/id
        /// </summary>
        CouldNotAddStructureWithoudId,

        /// <summary>
        /// Some manholes into target GDB become the structures due to source structures with the same names
        /// </summary>
        SomeManholesWereTurnedToStructure,

        /// <summary>
        /// Some structures into target GDB were changed to the ordinary manhole due to source types of objects 
        /// </summary>
        SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes
    }

    /// <summary>
    /// List of possible import sections.
    /// </summary>
    public enum HeNativeImportSection
    {
        /// <summary>
        /// Kostra Data
        /// </summary>
        KostraData,

        /// <summary>
        /// Soil Types
        /// </summary>
        SoilTypes,

        /// <summary>
        /// Evaporations
        /// </summary>
        Evaporations,

        /// <summary>
        /// Pollutants
        /// </summary>
        Pollutants,

        /// <summary>
        /// Runoff Parameters
        /// </summary>
        RunoffParameters,

        /// <summary>
        /// Streets
        /// </summary>
        Streets,

        /// <summary>
        /// Cross Sections and Sections
        /// </summary>
        CrossSectionsSections,

        /// <summary>
        /// Raingauges
        /// </summary>
        Raingauges,

        /// <summary>
        /// Rain Series
        /// </summary>
        RainSeries,

        /// <summary>
        /// Rain Raster
        /// </summary>
        RainRaster,

        /// <summary>
        /// Measurement Data
        /// </summary>
        MeasurementData,

        /// <summary>
        /// Dry Weather Flow Pattern
        /// </summary>
        DryWeatherFlowPattern,

        /// <summary>
        /// Settlement Type
        /// </summary>
        SettlementType,

        /// <summary>
        /// Rules
        /// </summary>
        Rules,

        /// <summary>
        /// Network Elements
        /// </summary>
        NetworkElements,

        /// <summary>
        /// Areas
        /// </summary>
        Areas,

        /// <summary>
        /// External areas
        /// </summary>
        ExternalAreas,

        /// <summary>
        /// Catchments
        /// </summary>
        Catchments,

        /// <summary>
        /// Point sources
        /// </summary>
        PointSources,

        /// <summary>
        /// Stormwater treatments
        /// </summary>
        StormwaterTreatments,

        /// <summary>
        /// Cross Section Lists
        /// </summary>
        CrossSectionLists,

        /// <summary>
        /// Groups
        /// </summary>
        Groups,

        /// <summary>
        /// Bauwerke
        /// </summary>
        Bauwerke,

        /// <summary>
        /// Hystem parameter sets.
        /// </summary>
        HystemParameterSets,

        /// <summary>
        /// Extran Parameter Sets.
        /// </summary>
        ExtranParameterSets,

        /// <summary>
        /// Extran 2D Parameter Sets.
        /// </summary>
        Extran2DParameterSets,

        /// <summary>
        /// ZEBEV parameter set.
        /// </summary>
        ZebevParameterSets,

        /// <summary>
        /// Otter/Koeniger parameter sets.
        /// </summary>
        OtterKoenigerParameterSets,

        /// <summary>
        /// Langzeit parameter sets.
        /// </summary>
        LangzeitParameterSets,

        /// <summary>
        /// Desing parameter sets.
        /// </summary>
        DesignParameterSets,

        /// <summary>
        /// Longitudinal section configuration
        /// </summary>
        LongitudinalSectionConfiguration,

        /// <summary>
        /// Longitudinal section definitions
        /// </summary>
        LongitudinalSectionDefinitions,

        /// <summary>
        /// Imports street inlets
        /// </summary>
        StreetInlets,

        /// <summary>
        /// Imports Note features
        /// </summary>
        Notes,

        /// <summary>
        /// Imports risk classes.
        /// </summary>
        RiskClasses
    }
}
