using System.Collections.Generic;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components
{
    /// <summary>
    /// A polyline reduced to its straight segments and its extent.
    /// </summary>
    public class SimplifiedPolyline
    {
        public SimplifiedPolyline()
        {
            Segments = new List<GeometryLine>();
        }

        public EngineExtent PolylineExtent { get; set; }

        public List<GeometryLine> Segments { get; private set; }
    }
}
