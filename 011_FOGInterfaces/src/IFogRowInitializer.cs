using System;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Allows to initialize a row, for example, by setting the centroids.
    /// </summary>    
    public interface IFogRowInitialize
    {
        /// <summary>
        /// Creates and initializes row initialization class without a row.
        /// </summary>
        /// <returns>Row initialization class with centroid calculated.</returns>
        IFogRowInitializer CreateInitializer();
    }

    /// <summary>
    /// This class allows to initialize a row, for example, by setting the centroids.
    /// </summary>
    public interface IFogRowInitializer: IDisposable
    {
        /// <summary>
        /// Gets or sets a value in a row by the specified column index.
        /// </summary>
        object this[int index] { get; set; }

        /// <summary>
        /// Row ID.
        /// </summary>
        int Oid { get; set; }

        /// <summary>
        /// Gets or sets the row's feature shape.
        /// </summary>
        IGeometry Shape { get; set; }
    }
}
