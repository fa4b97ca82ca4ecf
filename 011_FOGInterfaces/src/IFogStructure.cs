using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Represents OGDM main structure.
    /// Contais all objects groups partitions as well as user application and other respective for a project operation.
    /// </summary>
    public interface IFogStructure : IFogDbContext<IFogElement>
    {
        /// <summary>
        /// Gets the extension of FOG (which owns this instance).
        /// </summary>
        IBelnoTra Extension { get; }

        /// <summary>
        /// Gets the project with which this structure is associated.
        /// </summary>
        IFogProject Project { get; }

        /// <summary>
        /// Gets the application that owns FOG which owns this structure.
        /// </summary>
        IApplication Application { get; }

        /// <summary>
        /// Gets the menu of FOG with specific name ("" is not allowed).
        /// </summary>
        IFOGMenu GetMenu(string name);

        /// <summary>
        /// Gets factory to create DGMManager manager items.
        /// </summary>
        IFogObjectGroupFactory ObjectGroupFactory { get; }

        /// <summary>
        /// Gets the lists of level statuses offered to the user.
        /// </summary>
        IFOGBaseValuesManager ValuesManager { get; }

        /// <summary>
        /// Creates the group editing of all elements that allow it.
        /// </summary>
        IFogGroupEditingContent CreateGroupEditingObjectFactory();

        /// <summary>
        /// Gets network manager object.
        /// </summary>
        IFogNetwork Network { get; }

        /// <summary>
        /// Gets the catchment manager.
        /// </summary>
        IFogSourceOrConsumerAreasEngine Catchment { get; }

        /// <summary>
        /// Gets the runoff dataset.
        /// </summary>
        IFogRunoffDataset RunoffDataset { get; }

        /// <summary>
        /// Gets the collection of DUN/SWMM simulators.
        /// </summary>
        IFogSimulation Simulation { get; }

        /// <summary>
        /// Gets topology check execution engine.
        /// </summary>
        IFogTopology Topology { get; }

        /// <summary>
        /// Gets the processor for the XS table class.
        /// </summary>
        IFOGSpecificObjectsCollection CrossingSections { get; }

        /// <summary>
        /// Gets the processor for the TAB-S table class.
        /// </summary>
        IFOGSpecificObjectsCollection TabularData { get; }

        /// <summary>
        /// Gets the processor for the time series class.
        /// </summary>
        IFOGTimeSeriesSet TimeSeriesSet { get; }

        /// <summary>
        /// Gets longitudinal profiles collection.
        /// </summary>
        IFogLongitudinalSectionCollection LongitudinalSections { get; }

        /// <summary>
        /// Gets the colecction of datasets and layers validations.
        /// </summary>
        IFogValidators Validators { get; }

        /// <summary>
        /// Gets the provider of the elevation and other values for longitudinal profiles.
        /// </summary>
        ILongitudinalProfileValuesProvider ProfileValuesProvider { get; }

        /// <summary>
        /// Starts the editing of the DGMManager partition - preventing other users from editing it while this is set, at the same time allowing the other partitions to be modified by third parties.
        /// </summary>
        /// <returns>Disposable editing context.</returns>
        IFogGroupEditingContext StartGroupEditing();

        /// <summary>
        /// Gets the default <see cref="IFOGResultLayerManager"/> permanent tables names.
        /// </summary>
        IList<string> DefaultPermanentTableNames { get; }

        /// <summary>
        /// Gets the raster layer associated with this structure.
        /// </summary>
        IRasterLayer RasterLayer { get; }

        /// <summary>
        /// Gets or sets the spatial reference system during computation.
        /// </summary>
        ISpatialReference CalculationSpatialReference { get; set; }

        /// <summary>
        /// Gets the container of FOG selectable layer cases.
        /// </summary>        
        IFogNamedListsContainer<string> SelectableLayerCases { get; }

        /// <summary>
        /// Gets the contaioner of FOG identifiable layer cases.
        /// </summary>
        IFogNamedListsContainer<string> IdentifiableLayerCases { get; }

        /// <summary>
        /// Gets the list of area types (site and catchment types) that are separated or connected.
        /// </summary>
        IFogConnectableAreaTypesCollection RunoffAreaTypes { get; }

        /// <summary>
        /// Gets the collection of the types of time series to be simulated for an element.
        /// </summary>
        IFogTimeSeriesDescriptions SimulationTimeSeriesTypes { get; }

        /// <summary>
        /// Gets the list of names of external database field names.
        /// </summary>
        IExternalDbFieldNames ExternalDBFieldNames { get; }

        /// <summary>
        /// Gets the collection of generic item editors.
        /// </summary>
        IFogItemEditors Editors { get; }

        /// <summary>
        /// Clears the project's database tables.
        /// </summary>
        void ClearDatabase();
        /// <summary>
        /// Clears the listed tables; isKeep tells whether the list names the tables to keep or the
        /// tables to clear.
        /// </summary>
        void ClearDatabase(IList<string> tables, bool isKeep);

        /// <summary>
        /// Retrieves OGDM element by database table name, or null if there is no such element
        /// </summary>
        IFogElement GetElementByDatabaseName(string databaseName);

        /// <summary>
        /// Retrieves the collection of OGDM element names that belong to the given class type.
        /// </summary>
        IList<string> GetElementNamesByClassType(ObjectClassType classType);

        /// <summary>
        /// Gets the object responsible for naming policity.
        /// </summary>
        IFogNamingPolitics NamingPolitics { get; }

        /// <summary>
        /// Provides names for compute parameters of the network covered by the .mxd file associated with the structure
        /// </summary>
        IFogParameterSetManager ParameterSetManager { get; }

        /// <summary>
        /// Provides a presenter that allows visualization of grouping in .NET
        /// </summary>
        IFogElementGroupEditingPresentationFactory ElementGroupEditingPresentationFactory { get; }
    }
}
