using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A network manhole together with the point where it lies.
    /// </summary>
    internal class LocalizedManhole : NetworkManhole
    {
        public LocalizedManhole(string id, int oid)
            : base(id, oid)
        {
        }

        public IPoint Location { get; set; }
    }
}
