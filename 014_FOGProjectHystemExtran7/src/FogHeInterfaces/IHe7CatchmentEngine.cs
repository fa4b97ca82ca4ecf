using System;

using ESRI.ArcGIS.Geometry;

namespace FogHeInterfaces
{
    /// <summary>
    /// Catchment engine of a HystemExtran 7 project: creates areas, runs the area tools and keeps
    /// the source type chosen for manual assignment.
    /// </summary>
    public interface IHe7CatchmentEngine
    {
        /// <summary>
        /// Creates a sanitary site at the given geometry and returns its OID.
        /// </summary>
        int CreateSanitarySite(IGeometry geometry);

        /// <summary>
        /// Creates a virtual area at the given geometry and returns its OID.
        /// </summary>
        int CreateVirtualArea(IGeometry geometry);

        /// <summary>
        /// Kind of source that the manual assignment tools work on.
        /// </summary>
        ManualAssignmentSourceType CurrentManualAssignmentSourceType { get; set; }

        /// <summary>
        /// Raised whenever CurrentManualAssignmentSourceType is set.
        /// </summary>
        event EventHandler ManualAssignmetSourceTypeChanged;

        void AssignRaingauges();

        void CreateNewHousingEstate();

        void FillStormCatchmentsWithAreas();

        void DivideSiteAreasOnCatchmentBorder();
    }
}
