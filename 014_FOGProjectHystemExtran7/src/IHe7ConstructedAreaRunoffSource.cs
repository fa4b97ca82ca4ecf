/*
 * Settable data for one constructed runoff source area, combining an object id, an area id,
 * geometry, an area type, a no-runoff flag and its runoff area assignment.
 */
namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Geometry;

    using FOG.Interfaces;

    internal interface IHe7ConstructedAreaRunoffSource
    {
        int Oid { get; set; }

        string AreaId { get; set; }

        IGeometry Geometry { get; set; }

        IFogRunoffSourceAreaType AreaType { get; set; }

        bool NoRunoff { get; set; }

        // ! Not saved in the Database. >
        HeSewerType SewerType { get; set; }

        IFogRunoffAreaAssignment Assignment { get; set; }
    }
}
