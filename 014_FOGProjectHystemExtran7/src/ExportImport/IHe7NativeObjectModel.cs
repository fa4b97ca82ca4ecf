using Evdania.Business.Framework;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for representing a collection of files in the HYSTEM/EXTRAN 7 file bases format.
    /// </summary>
    public interface IHe7NativeObjectModel : IHe7NativeObjectDatabase
    {
        /// <summary>
        /// Creates a collection of file bases in the system file directory.
        /// </summary>
        /// <param name="datasetPath">
        /// The file bases directory.
        /// </param>
        void New(string datasetPath);

        /// <summary>
        /// Saves the collection to all underlying file bases.
        /// <para/>
        /// Note: The underlying databases can be auto-generated or mapped to individual properties
        /// for easier usage.
        /// </summary>
        void Save();

        /// <summary>
        /// Validates the database.
        /// </summary>
        /// <returns>
        /// A list of validation errors.
        /// </returns>
        IEnumerable<IHe7NativeObjectModelValidationError> Validate();

        /// <summary>
        /// Gets the list of all objects of a given type
        /// </summary>
        List<T> GetList<T>() where T : BusinessEntity;

        /// <summary>
        /// Gets the number of all objects of a given type
        /// </summary>
        int GetCount<T>() where T : BusinessEntity;

        /// <summary>
        /// Gets one object of a given type by its identifier (Foreign Key referenced name)
        /// Returns null when the identifier does not return exactly one object
        /// </summary>
        T GetEntity<T>(string id) where T : BusinessEntity;

        /// <summary>
        /// Gets a list of object identifiers of all objects having a given type
        /// </summary>
        HashSet<string> GetAllIds<T>() where T : BusinessEntity;

        /// <summary>
        /// Gets a list of object identifiers representing objects of the exact same type or any subtype
        /// </summary>
        HashSet<string> GetAllIdsOfExactType<T>() where T : BusinessEntity;

        /// <summary>
        /// Creates an object and inserts it into the list
        /// </summary>
        T CreateEntity<T>(string id) where T : BusinessEntity;

        /// <summary>
        /// Creates an object and inserts it into the list
        /// </summary>
        T CreateEntity<T>() where T : BusinessEntity;

        /// <summary>
        /// Counterpart to CreateEntity; the id is the same foreign-key referenced name that
        /// GetEntity takes.
        /// </summary>
        void DeleteEntity<T>(string id) where T : BusinessEntity;

        /// <summary>
        /// Get the extent of network objects.
        /// </summary>
        IEnvelope GetNetworkDomainExtent();

        /// <summary>
        /// Get the extent of area objects.
        /// </summary>
        IEnvelope GetAreaDomainExtent();

        /// <summary>
        /// Get the overall extent of all objects.
        /// </summary>
        IEnvelope GetDomainExtent();

        /// <summary>
        /// Gets or sets a value specifying whether to perform validation during
        /// reifying the data bases.
        /// Default is true.
        /// </summary>
        bool DoValidation { get; set; }

        /// <summary>
        /// Gets or sets a value specifying whether to check for renamed objects
        /// during reification.
        /// Default is true.
        /// </summary>
        bool DoRenameCheck { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether to set references between objects
        /// during reification.
        /// Default is true.
        /// </summary>
        bool SetReferences { get; set; }

        /// <summary>
        /// Gets the underlying system object model.
        /// </summary>
        EvdaniaSystem NativeObjectModel { get; }
    }
}
