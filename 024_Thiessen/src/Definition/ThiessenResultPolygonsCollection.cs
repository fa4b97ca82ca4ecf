using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;

namespace Thiessen
{
    /// <summary>
    /// One resulting Thiessen polygon.
    /// </summary>
    public interface IThiessenResultantPolygon
    {
        /// <summary>
        /// The oid of the input the polygon belongs to, or -1 for a polygon without input.
        /// </summary>
        int Oid { get; }

        IEnginePolygon Shape { get; }
    }

    /// <summary>
    /// The Thiessen polygons of a construction, keyed by the oid of their input.
    /// </summary>
    public interface IThiessenResultPolygonsCollection
    {
        IEnumerable<int> Oids { get; }

        IThiessenResultantPolygon this[int oid] { get; }

        /// <summary>
        /// The number of polygons that belong to an input.
        /// </summary>
        int PolygonCount { get; }

        /// <summary>
        /// Polygons of the working area that belong to no input.
        /// </summary>
        IEnumerable<IThiessenResultantPolygon> UnassignedPolygons { get; }
    }

    internal class ThiessenResultantPolygon : IThiessenResultantPolygon
    {
        public ThiessenResultantPolygon(int oid, IEnginePolygon shape)
        {
            Oid = oid;
            Shape = shape;
        }

        public int Oid { get; }

        public IEnginePolygon Shape { get; }
    }

    internal class ThiessenResultPolygonsCollection : IThiessenResultPolygonsCollection
    {
        // Oids keep the order in which their polygons were added.
        private readonly List<int> m_oids = new List<int>();
        private readonly Dictionary<int, IThiessenResultantPolygon> m_polygons = new Dictionary<int, IThiessenResultantPolygon>();
        private readonly List<IThiessenResultantPolygon> m_unassigned = new List<IThiessenResultantPolygon>();

        public IEnumerable<int> Oids
        {
            get { return m_oids; }
        }

        public IThiessenResultantPolygon this[int oid]
        {
            get { return m_polygons[oid]; }
        }

        public int PolygonCount
        {
            get { return m_oids.Count; }
        }

        public IEnumerable<IThiessenResultantPolygon> UnassignedPolygons
        {
            get { return m_unassigned; }
        }

        public IEnumerable<IThiessenResultantPolygon> Polygons
        {
            get { return m_oids.Select(oid => m_polygons[oid]); }
        }

        public void Add(int oid, IEnginePolygon shape)
        {
            if (!m_polygons.ContainsKey(oid))
            {
                m_oids.Add(oid);
            }

            m_polygons[oid] = new ThiessenResultantPolygon(oid, shape);
        }

        public void AddUnassigned(IEnginePolygon shape)
        {
            m_unassigned.Add(new ThiessenResultantPolygon(-1, shape));
        }
    }
}
