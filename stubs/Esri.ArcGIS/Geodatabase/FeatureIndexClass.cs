// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (FeatureIndexClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// An index of the shapes of a feature class (or of the features a cursor gives) for nearest and
    /// intersection queries.
    /// </summary>
    public class FeatureIndexClass : IFeatureIndex, IIndexQuery2
    {
        private readonly List<KeyValuePair<int, IGeometry>> m_shapes = new List<KeyValuePair<int, IGeometry>>();

        public IFeatureClass FeatureClass { get; set; }
        public IFeatureCursor FeatureCursor { get; set; }

        /// <summary>
        /// The shapes are kept in a plain list that each query below scans from end to end, where
        /// ArcObjects builds a spatial index over them.
        /// </summary>
        public void Index(ITrackCancel TrackCancel, IEnvelope pEnvelope)
        {
            m_shapes.Clear();
            var cursor = FeatureCursor ?? FeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                if (TrackCancel != null && !TrackCancel.Continue()) return;
                var shape = feature.ShapeCopy;
                if (shape == null || shape.IsEmpty) continue;
                if (pEnvelope != null && !pEnvelope.IsEmpty && ((IRelationalOperator)pEnvelope).Disjoint(shape.Envelope)) continue;
                m_shapes.Add(new KeyValuePair<int, IGeometry>(feature.OID, shape));
            }
        }

        public void NearestFeature(IGeometry pGeometry, out int pFID, out double pDistance)
        {
            pFID = -1;
            pDistance = double.MaxValue;
            foreach (var pair in m_shapes)
            {
                double d = ((IProximityOperator)pair.Value).ReturnDistance(pGeometry);
                if (d < pDistance)
                {
                    pDistance = d;
                    pFID = pair.Key;
                }
            }
            if (pFID == -1) pDistance = 0;
        }

        public void IntersectedFeatures(IGeometry pGeometry, out object pFIDs)
        {
            pFIDs = m_shapes.Where(p => !((IRelationalOperator)p.Value).Disjoint(pGeometry)).Select(p => p.Key).ToArray();
        }

        public void WithinDistance(IGeometry pGeometry, double distance, out object pFIDs)
        {
            pFIDs = m_shapes.Where(p => ((IProximityOperator)p.Value).ReturnDistance(pGeometry) <= distance).Select(p => p.Key).ToArray();
        }
    }
}
