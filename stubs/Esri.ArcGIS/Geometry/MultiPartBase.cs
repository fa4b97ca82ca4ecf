// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (MultiPartBase).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A polyline or polygon: parts held as vertex lists, handed out as live path or ring views.</summary>
    public abstract class MultiPartBase : CurveBase, IGeometryCollection
    {
        internal readonly List<List<PointClass>> m_parts = new List<List<PointClass>>();

        internal override IList<List<PointClass>> PartLists => m_parts;

        internal override List<PointClass> AddEmptyPart()
        {
            var part = new List<PointClass>();
            m_parts.Add(part);
            return part;
        }

        internal override void InsertPart(int index, List<PointClass> points)
        {
            m_parts.Insert(index, points);
        }

        /// <summary>A part object sharing the vertex list, so changes to it change this geometry.</summary>
        internal abstract CurveBase PartView(List<PointClass> points);

        public int GeometryCount => m_parts.Count;

        public IGeometry get_Geometry(int index)
        {
            return PartView(m_parts[index]);
        }

        public IndexedProperty<int, IGeometry> Geometry => new IndexedProperty<int, IGeometry>(get_Geometry);

        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            var parts = PartsOf(inGeometry);
            int index = m_parts.Count;
            if (before != null && before != Type.Missing) index = Convert.ToInt32(before);
            else if (after != null && after != Type.Missing) index = Convert.ToInt32(after) + 1;
            m_parts.InsertRange(index, parts);
            if (m_spatialReference == null) m_spatialReference = inGeometry.SpatialReference;
        }

        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            for (int i = 0; i < newGeometries.GeometryCount; i++)
            {
                object missing = Type.Missing;
                AddGeometry(newGeometries.get_Geometry(i), ref missing, ref missing);
            }
        }

        public void InsertGeometries(int index, int Count, ref IGeometry newGeometries)
        {
            // Count is ignored here and newGeometries is taken as one geometry whose parts are all
            // inserted; ArcObjects inserts Count geometries from the array that newGeometries
            // begins.
            m_parts.InsertRange(index, PartsOf(newGeometries));
        }

        public void RemoveGeometries(int index, int Count)
        {
            m_parts.RemoveRange(index, Count);
        }

        /// <summary>
        /// Does nothing in this stub; in ArcObjects this call tells the collection that its parts
        /// were edited in place.
        /// </summary>
        public void GeometriesChanged()
        {
        }

        private List<List<PointClass>> PartsOf(IGeometry geometry)
        {
            if (geometry is MultiPartBase multiPart)
                return multiPart.m_parts.Select(p => p.Select(v => v.Copy()).ToList()).ToList();
            if (geometry is CurveBase curve)
                return curve.PartLists.Select(p => p.Select(v => v.Copy()).ToList()).ToList();
            if (geometry is IPoint point)
                return new List<List<PointClass>> { new List<PointClass> { PointClass.From(point) } };
            if (geometry is EnvelopeClass envelope)
            {
                var ring = new RingClass();
                ring.SetRectangle(envelope);
                return ring.PartLists.ToList();
            }
            throw new ArgumentException("The geometry cannot be a part of this one.");
        }

        protected override void CopyContentTo(GeometryBase target)
        {
            var other = (MultiPartBase)target;
            other.m_parts.Clear();
            other.m_parts.AddRange(m_parts.Select(p => p.Select(v => v.Copy()).ToList()));
        }
    }
}
