using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// The object used for construction catchments by a given template and by a given polygon geometry.
    /// </summary>
    public interface IFogCatchmentCreator
    {
        /// <summary>
        /// Indicates whether the catchments should be automatically assigned a runoff source.
        /// </summary>
        bool AutoAssignCatchmentsAfterCreating { get; set; }
        
        /// <summary>
        /// Indicates a distance to assign catchments automatically to a runoff source.
        /// If zero, lines will be used.
        /// </summary>
        double AutoAssignDistance { get; set; }

        /// <summary>
        /// Creates new catchment object on the base of the geometry.
        /// Used when the source area type isn't specified in the parameters.
        /// </summary>
        /// <param name="geometry">Geometry for the new catchment</param>
        /// <param name="parameters">Additional construction parameters</param>
        int CreateCatchment( 
            IGeometry geometry, 
            IFogAreaConstructionParameters parameters);


        /// <summary>
        /// Creates new catchment object on the base of the geometry.
        /// The specified source area type is used for specifying the catchments element usage. 
        /// </summary>
        /// <param name="geometry">Geometry for the new catchment</param>
        /// <param name="areaType">Source area type</param>
        /// <param name="parameters">Additional construction parameters</param>
        int CreateCatchment( 
            IGeometry geometry,
            IFogRunoffSourceAreaType areaType,
            IFogAreaConstructionParameters parameters);
    }


}
