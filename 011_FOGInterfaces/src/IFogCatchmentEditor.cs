using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Helps to create, cut and merge catchments and provides access to such objects.
    /// This object doesn't look for selection.
    /// </summary>
    public interface IFogCatchmentEditor
    {
        /// <summary>
        /// Initializes the structure of the objects
        /// </summary>
        void Initialize();


        /// <summary>
        /// Gets the object, creating new catchments.
        /// </summary>
        IFogCatchmentCreator Creator { get; }
        /// <summary>
        /// Creates catchments that do not overlap features already in the catchment group.
        /// </summary>
        IFogDisjointCatchmentCreator DisjointCreator { get; }
        /// <summary>
        /// Gets the object, cutting out geometry from selected features.
        /// </summary>
        IFogCatchmentCutter Cutter { get; }
		
        /// <summary>
        /// Gets the object, merging selection.
        /// </summary>
        IFogCatchmentMerger Merger { get; }
        /// <summary>
        /// Gets the object, adding new vertices to catchments that touch the new geometry.
        /// </summary>
        IFogCatchmentShapeDensifier ShapeDensifier { get; }

    }
}
