/*
 * Builds a spatial reference with a finer domain fitted to a set of envelopes. The envelopes are
 * copied and unioned, and the first one's spatial reference is cloned. The union is grown by one
 * metre on each side and then scaled, and it becomes the clone's XY domain. The XY tolerance is
 * then set to ten times the XY resolution.
 */
using System;
using System.Diagnostics;
using System.Linq;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using FOG.Common;

namespace FOG.Project.Topology.Validators
{
    public class FogDetailedSpatialReferenceConstructor
    {
        #region Methods

        public ISpatialReference CreateForExtents(params IEnvelope[] extents)
        {
            if (extents == null) { throw new ArgumentNullException("extents"); }
            if (extents.Length == 0) { throw new ArgumentException("Argument is empty collection", "extents"); }

            // Only the first extent's spatial reference is read; the other extents are unioned in
            // without being projected.
            ISpatialReference original = extents[0].SpatialReference;

            // The envelopes are copied so that Union and Expand below never change the caller's
            // envelopes.
            extents = extents.Select(e => e.CreateCopy()).ToArray();

            IEnvelope globalExtent = extents[0];

            for (int i = 1; i < extents.Length; i++)
            {
                globalExtent.Union(extents[i]);
            }

            if (globalExtent.IsEmpty)
            {
                // An empty union returns the original reference itself rather than a clone.
                return original;
            }

            #region Set Up extents

            var detailSpecContructed = (ISpatialReference)((IClone)original).Clone();

            // One metre expressed in the reference's own distance units, used as an absolute
            // margin.
            double tolerance = original.GetDistanceFromMeters(1); // should always be metric (metre)

            globalExtent.Expand(
                tolerance,
                tolerance,
                asRatio: false);

            // As a ratio, 100 multiplies width and height by 100 about the centre, so a 10 by 4
            // envelope becomes 1000 by 400.
            globalExtent.Expand(
                100,
                100,
                asRatio: true); // 100%

            detailSpecContructed.SetDomain(
                globalExtent.XMin,
                globalExtent.XMax,
                globalExtent.YMin,
                globalExtent.YMax);

            #endregion

            #region Set up sr by setting up a greater precision

            ((ISpatialReferenceTolerance)detailSpecContructed).XYTolerance =
                10 * ((ISpatialReferenceResolution)detailSpecContructed).get_XYResolution(false);

            #endregion

            #region Debug

            // Trace output only; the returned reference is not affected.
            Trace.WriteLine(detailSpecContructed.GetSpatialReferenceTolerance());
            Trace.WriteLine(detailSpecContructed.GetSpatialReferencePrecision());

            #endregion

            return detailSpecContructed;
        }

        #endregion
    }
}
