// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (MultipointClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A set of points; as a geometry collection its geometries are its points.</summary>
    public class MultipointClass : CurveBase, IMultipoint, IGeometryCollection
    {
        private readonly List<List<PointClass>> m_part = new List<List<PointClass>> { new List<PointClass>() };

        internal override IList<List<PointClass>> PartLists => m_part;

        internal override List<PointClass> AddEmptyPart()
        {
            if (m_part.Count == 0) m_part.Add(new List<PointClass>());
            return m_part[0];
        }

        internal override void InsertPart(int index, List<PointClass> points)
        {
            AddEmptyPart().AddRange(points);
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryMultipoint;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry0Dimension;

        internal override Nts.Geometry ToNts()
        {
            return NtsBridge.Factory.CreateMultiPointFromCoords(AddEmptyPart().Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray());
        }

        public int GeometryCount => AddEmptyPart().Count;

        public IGeometry get_Geometry(int index) => AddEmptyPart()[index];

        public IndexedProperty<int, IGeometry> Geometry => new IndexedProperty<int, IGeometry>(get_Geometry);

        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            int index = GeometryCount;
            if (before != null && before != Type.Missing) index = Convert.ToInt32(before);
            else if (after != null && after != Type.Missing) index = Convert.ToInt32(after) + 1;
            AddEmptyPart().Insert(index, PointClass.From((IPoint)inGeometry));
        }

        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            for (int i = 0; i < newGeometries.GeometryCount; i++) AddEmptyPart().Add(PointClass.From((IPoint)newGeometries.get_Geometry(i)));
        }

        public void InsertGeometries(int index, int Count, ref IGeometry newGeometries)
        {
            // Count is ignored and newGeometries is cast to one point, so a single point is
            // inserted; ArcObjects inserts Count points from the array that newGeometries begins.
            AddEmptyPart().Insert(index, PointClass.From((IPoint)newGeometries));
        }

        public void RemoveGeometries(int index, int Count)
        {
            AddEmptyPart().RemoveRange(index, Count);
        }

        /// <summary>
        /// Empty in this stub; in ArcObjects this call tells the collection that its points were
        /// changed.
        /// </summary>
        public void GeometriesChanged()
        {
        }

        protected override GeometryBase CreateEmptyCopy() => new MultipointClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var other = (MultipointClass)target;
            other.m_part.Clear();
            other.m_part.Add(AddEmptyPart().Select(p => p.Copy()).ToList());
        }
    }
}
