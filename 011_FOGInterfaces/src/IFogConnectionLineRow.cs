/*
 * Connection row that carries line, connection point and area geometries, with a CheckAssignment
 * step.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogConnectionLineRow : IFogConnectionTableRow
    {
        IGeometry Geometry { get; set; }
        IGeometry ConnectionPointGeometry { get; set; }
        IGeometry AreaGeometry { get; set; }

        void CheckAssignment();
    }
}
