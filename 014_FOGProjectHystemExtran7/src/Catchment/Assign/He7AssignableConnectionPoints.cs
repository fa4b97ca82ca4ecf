/*
 * Wraps a connection-point element so automatic assignment can search it. Initialize caches the
 * layer, the feature class, the ID and Type fields and a subfield list, and must run first.
 * PrepareSewerTypeCompatibleFilter builds a spatial filter from a boundary and the sewer types
 * enabled in Options, and Search runs that filter. Both Search and
 * GetExtentForInletsCompatibleWithSewerType read either the layer's selection or the whole class,
 * depending on Options.SelectedConnectionPoints, so Options must be set before either is called.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7AssignableConnectionPoints : IHe7AssignableConnectionPoints
    {
        private IFeatureLayer m_connectionPointFeatureLayer;
        private IFeatureClass m_connectionPointFeatureClass;
        private string m_connectionPointFieldNames;
        /// <summary>
        /// Null until PrepareSewerTypeCompatibleFilter runs; Search always uses the most recently
        /// prepared instance.
        /// </summary>
        private ISpatialFilter m_connectionPointSpatialFilter;

        private IFogField m_connectionPointIdField;
        private IFogField m_connectionPointTypeField;

        #region Implementation of IHe7AssignableConnectionPoints

        public void Initialize(IFogElement connectionPointElement)
        {
            ConnectionPointElement = connectionPointElement;

            m_connectionPointIdField = ConnectionPointElement.Fields.IDField;
            m_connectionPointTypeField = ConnectionPointElement.Fields["Type"];
            // The subfield list names the ID and Type fields explicitly so that later filters can
            // read and test them.
            m_connectionPointFieldNames = FOGCursor.MakeFieldsList(ConnectionPointElement,
                true, true, 
                m_connectionPointIdField.InternalName, m_connectionPointTypeField.InternalName);

            m_connectionPointFeatureLayer = ConnectionPointElement.ESRIFeatureLayer;
            m_connectionPointFeatureClass = ConnectionPointElement.ESRIFeatureClass;
        }

        public IFogElement ConnectionPointElement { get; private set; }

        public IHe7AutomaticAssigningOptions Options { get; set; }

        public void PrepareSewerTypeCompatibleFilter(IGeometry connectionPointsBoundary)
        {
            // Each call builds a new filter and releases the old COM object, so a filter from an
            // earlier boundary is never reused.
            RegenerateSpatialFilterInstance();
            HeSewerType[] compatibleConnectionPointTypes = GetCompatibleConnectionPointTypes().ToArray();
            // With only Storm enabled, the clause tests Type against the integer value of
            // HeSewerType.Storm. With no type enabled, a false predicate is used, so Search
            // returns no points.
            string whereClause = compatibleConnectionPointTypes.Any()
                ? FogQueryConstructor.NumericFieldInList(m_connectionPointTypeField.ESRIName, compatibleConnectionPointTypes.Select(type => (int)type))
                : FogQueryConstructor.False(ConnectionPointElement);
            m_connectionPointSpatialFilter.Geometry = connectionPointsBoundary;
            m_connectionPointSpatialFilter.WhereClause = whereClause;
        }

        private void RegenerateSpatialFilterInstance()
        {
            if (m_connectionPointSpatialFilter != null)
            {
                CommonUtils.ReleaseComObject(m_connectionPointSpatialFilter);
            }

            // Intersects lets any point touching the boundary qualify, not only those strictly
            // inside it.
            m_connectionPointSpatialFilter = new SpatialFilterClass
	        {
                GeometryField = ConnectionPointElement.Fields.ShapeFieldName,
                SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects,
                SubFields = m_connectionPointFieldNames
            };
        }

        public FOGCursor Search()
        {
            // The layer is needed for the selected-only case because a selection belongs to the
            // layer, not to the feature class.
            return Options.SelectedConnectionPoints
                ? FOGCursor.MakeSearchCursor(m_connectionPointFeatureLayer, m_connectionPointSpatialFilter, true,
                    CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(m_connectionPointFeatureClass, m_connectionPointSpatialFilter, true);
        }

        public IGeometry GetGeometryForConnectionPoints(IFeature feature)
        {
            // ShapeCopy is used so that simplifying and projecting never alter the feature's
            // stored shape; the result is in the connection points' spatial reference.
            IGeometry geometryForCentering = feature.ShapeCopy;
            GeometryUtils.Simplify(geometryForCentering, true);
            GeometryUtils.Project(geometryForCentering, ConnectionPointElement.ESRISpatialReference);
            return geometryForCentering;
        }

        private IEnumerable<HeSewerType> GetCompatibleConnectionPointTypes()
        {
            var compatibleConnectionPointTypes = new List<HeSewerType>();
            if (Options.AssignToCombinedConnectionPoints)
            {
                compatibleConnectionPointTypes.Add(HeSewerType.Combined);
            }

            if (Options.AssignToStormConnectionPoints)
            {
                compatibleConnectionPointTypes.Add(HeSewerType.Storm);
            }

            if (Options.AssignToSanitaryConnectionPoints)
            {
                compatibleConnectionPointTypes.Add(HeSewerType.Sanitary);
            }

            return compatibleConnectionPointTypes;
        }

        public IEnvelope GetExtentForInletsCompatibleWithSewerType()
        {
            IEnumerable<HeSewerType> compatibleConnectionPointTypes = GetCompatibleConnectionPointTypes();
            string whereClause = FogQueryConstructor.NumericFieldInList(m_connectionPointTypeField.ESRIName,
                    compatibleConnectionPointTypes.Select(type => (int)type));

            IQueryFilter connectionPointQueryFilter = GdbUtils.CreateQueryFilter(m_connectionPointFieldNames,
                whereClause);
            // The envelope starts empty in the points' spatial reference and grows with each
            // union; if no point qualifies, it is returned empty.
            IEnvelope combinedExtent = new EnvelopeClass
            {
                SpatialReference = ConnectionPointElement.ESRISpatialReference
            };
            using (FOGCursor assignableConnectionPointCursor = Options.SelectedConnectionPoints
                ? FOGCursor.MakeSearchCursor(m_connectionPointFeatureLayer, connectionPointQueryFilter, true, CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(m_connectionPointFeatureClass, connectionPointQueryFilter, true))
            {
                foreach (IFeature assignableConnectionPoint in assignableConnectionPointCursor.Features)
                {
                    // Points with a null or empty extent are skipped so that they cannot disturb
                    // the union.
                    if (!GeometryUtils.IsNullOrEmpty(assignableConnectionPoint.Extent))
                    {
                        combinedExtent.Union(assignableConnectionPoint.Extent);
                    }
                }
            }

            return combinedExtent;
        }

        #endregion
    }
}
