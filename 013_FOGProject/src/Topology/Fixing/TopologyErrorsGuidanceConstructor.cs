/*
 * Supplies the area helper and the two caches used when preparing topology fixing suggestions.
 * InvolvedItemsCache groups oids by topology class as sets, and AreaCache maps each class and oid
 * to an area. Both key their dictionaries by class object, so lookups depend on that type's
 * equality. TopologyErrorBatchGuidanceConstructor fills both caches and passes them on to the
 * correction strategies.
 */
using System.Collections.Generic;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    internal abstract class TopologyErrorsGuidanceConstructor
    {
        /// <summary>
        /// Projects the shape into the calculation reference before measuring, so areas from
        /// different classes are compared in one unit; the absolute value drops any sign.
        /// Geometries that are not IArea count as 0.
        /// </summary>
        protected double GetShapeAreaInCalculationUnits(IGeometry shape, ISpatialReference calculationSpatialReference)
        {
            if (shape is IArea)
            {
                shape = GeometryUtils.CopyAndProject(shape, calculationSpatialReference);
                return System.Math.Abs(((IArea)shape).Area);
            }
            else
                return 0;
        }

        #region Nested classes

        /// <summary>
        /// Stores the object ids involved per FOG topology class.
        /// </summary>
        protected class InvolvedItemsCache : IFogTopologyInvolvedItemsCache
        {
            #region IFogTopologyInvolvedItemsCache Members

            public void AddItems(IFogTopologyFeatureClass topologyClass, IEnumerable<int> oids)
            {
                foreach (int oid in oids)
                {
                    AddItem(topologyClass, oid);
                }
            }

            /// <summary>
            /// Creates the class's set on first use; an oid already present is left alone, so
            /// adding oid 7 twice keeps one entry.
            /// </summary>
            public void AddItem(IFogTopologyFeatureClass topologyClass, int oid)
            {
                HashSet<int> involvedOids;
                if (!m_involvedItems.TryGetValue(topologyClass, out involvedOids))
                {
                    m_involvedItems[topologyClass] = involvedOids = new HashSet<int>();
                }

                if (!involvedOids.Contains(oid))
                {
                    involvedOids.Add(oid);
                }
            }

            /// <summary>
            /// Returns null rather than an empty sequence for a class never added; callers that
            /// iterate InvolvedClasses always find a set.
            /// </summary>
            public IEnumerable<int> GetInvolvedOids(IFogTopologyFeatureClass topologyClass)
            {
                HashSet<int> involvedOids;
                if (!m_involvedItems.TryGetValue(topologyClass, out involvedOids))
                {
                    return null;
                }

                return involvedOids;
            }

            /// <summary>
            /// A live view of the dictionary keys; adding a new class while this is being
            /// enumerated throws.
            /// </summary>
            public IEnumerable<IFogTopologyFeatureClass> InvolvedClasses => m_involvedItems.Keys;

            #endregion IFogTopologyInvolvedItemsCache Members

            private readonly Dictionary<IFogTopologyFeatureClass, HashSet<int>> m_involvedItems = new Dictionary<IFogTopologyFeatureClass, HashSet<int>>();
        }

        protected class AreaCache : IFogAreaCacheForTopology
        {
            private readonly Dictionary<IFogTopologyFeatureClass, Dictionary<int, double>> m_areas =
                new Dictionary<IFogTopologyFeatureClass, Dictionary<int, double>>();

            /// <summary>
            /// A second area for the same class and oid replaces the first.
            /// </summary>
            public void AddArea(IFogTopologyFeatureClass topologyClass, int oid, double area)
            {
                Dictionary<int, double> areasOfClass;
                if (!m_areas.TryGetValue(topologyClass, out areasOfClass))
                {
                    m_areas[topologyClass] = areasOfClass = new Dictionary<int, double>();
                }

                areasOfClass[oid] = area;
            }

            /// <summary>
            /// Null means no area was stored, which differs from a stored 0 for a shape that is not
            /// an area.
            /// </summary>
            public double? GetArea(IFogTopologyFeatureClass topologyClass, int oid)
            {
                Dictionary<int, double> areasOfClass;
                if (!m_areas.TryGetValue(topologyClass, out areasOfClass))
                    return null;

                double area;
                if (!areasOfClass.TryGetValue(oid, out area))
                    return null;

                return area;
            }
        }

        #endregion Nested classes
    }
}
