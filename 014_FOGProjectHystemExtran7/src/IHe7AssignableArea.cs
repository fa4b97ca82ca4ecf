/*
 * One method that takes a source geometry, a target geometry and a connection table row and
 * returns nothing.
 */
namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Geometry;

    using FOG.Interfaces;

    internal interface IHe7AssignableArea
    {
        // Methods
        void SetGeometry(IGeometry sourceGeometry, IGeometry targetGeometry, IFogConnectionTableRow row);
    }
}
