/*
 * Holds a connection reduced to its id, sewer type and geometry, all settable.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimplifiedConnectionForAssignment
    {
        string Id { get; set; }

        HeSewerType SewerType { get; set; }

        IGeometry Shape { get; set; }
    }
}
