// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (MultipointClass).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A set of points.</summary>
    public class MultipointClass : CurveBase, IMultipoint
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

        protected override GeometryBase CreateEmptyCopy() => new MultipointClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var other = (MultipointClass)target;
            other.m_part.Clear();
            other.m_part.Add(AddEmptyPart().Select(p => p.Copy()).ToList());
        }
    }
}
