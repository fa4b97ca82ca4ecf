// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (GeometryBagClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A collection of geometries of any kind.</summary>
    public class GeometryBagClass : GeometryBase, IGeometryBag, IGeometryCollection, IEnumGeometry
    {
        private readonly List<IGeometry> m_geometries = new List<IGeometry>();
        private int m_next;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryBag;

        public override esriGeometryDimension Dimension =>
            m_geometries.Count == 0 ? esriGeometryDimension.esriGeometryNoDimension : m_geometries.Max(g => g.Dimension);

        public override bool IsEmpty => m_geometries.All(g => g.IsEmpty);

        public override void SetEmpty()
        {
            m_geometries.Clear();
        }

        internal void Add(IGeometry geometry)
        {
            m_geometries.Add(geometry);
        }

        public int GeometryCount => m_geometries.Count;

        public IGeometry get_Geometry(int index) => m_geometries[index];

        public IndexedProperty<int, IGeometry> Geometry => new IndexedProperty<int, IGeometry>(get_Geometry);

        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            int index = m_geometries.Count;
            if (before != null && before != Type.Missing) index = Convert.ToInt32(before);
            else if (after != null && after != Type.Missing) index = Convert.ToInt32(after) + 1;
            m_geometries.Insert(index, inGeometry);
        }

        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            for (int i = 0; i < newGeometries.GeometryCount; i++) m_geometries.Add(newGeometries.get_Geometry(i));
        }

        /// <summary>
        /// Count is ignored and only the one geometry passed is inserted, while ArcObjects inserts
        /// Count geometries read from the given array.
        /// </summary>
        public void InsertGeometries(int index, int Count, ref IGeometry newGeometries)
        {
            m_geometries.Insert(index, newGeometries);
        }

        public void RemoveGeometries(int index, int Count)
        {
            m_geometries.RemoveRange(index, Count);
        }

        /// <summary>
        /// Empty body, unlike ArcObjects, where this call tells the collection that its parts were
        /// changed in place so it can update what it holds about them.
        /// </summary>
        public void GeometriesChanged()
        {
        }

        public int Count => m_geometries.Count;

        public IGeometry Next()
        {
            return m_next < m_geometries.Count ? m_geometries[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }

        internal override IEnumerable<PointClass> AllVertices()
        {
            return m_geometries.OfType<GeometryBase>().SelectMany(g => g.AllVertices()).ToList();
        }

        internal override Nts.Geometry ToNts()
        {
            return NtsBridge.Factory.CreateGeometryCollection(m_geometries.Select(NtsBridge.ToNts).ToArray());
        }

        protected override GeometryBase CreateEmptyCopy() => new GeometryBagClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var bag = (GeometryBagClass)target;
            bag.m_geometries.Clear();
            bag.m_geometries.AddRange(m_geometries.Select(g => g is IClone c ? (IGeometry)c.Clone() : g));
        }
    }
}
