/*
 * Creates new catchments only where no existing area of the selected type lies. The input polygon
 * is copied, projected to the area type's spatial reference and simplified. Every overlapping
 * existing area is then subtracted, and the touch points are recorded in a ClipCatchmentContext.
 * Each part of the remainder becomes its own catchment through SimpleCreator. Afterwards every
 * area layer of the structure receives extra boundary points along the new shape, so neighbouring
 * boundaries stay matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Factory is used for disjoint concentric areas creating. The area is created by any polygon specified in source coordinate system.
    /// </summary>
    public class FogDisjointCatchmentCreator : IFogDisjointCatchmentCreator
    {
        /// <summary>
        /// Name of the optional field used to limit the clip to existing areas of the same
        /// catchment type.
        /// </summary>
        public const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";

        /// <summary>
        /// Per-call record of which existing features the new polygon touched, keyed first by
        /// element and then by feature OID.
        /// </summary>
        protected class ClipCatchmentContext
        {
            private readonly Dictionary<IFogElement, ClipInfo> m_clipData = new Dictionary<IFogElement, ClipInfo>();

            /// <summary>
            /// Maps feature OIDs of one element to the point geometry where that feature met the
            /// new polygon.
            /// </summary>
            private sealed class ClipInfo : IEnumerable<KeyValuePair<int, IGeometry>>
            {
                private readonly Dictionary<int, IGeometry> m_intersectedBoundaryFeaturePoints = new Dictionary<int, IGeometry>();

                public ClipInfo(IFogElement fogElement)
                {
                    Element = fogElement;
                }

                public IFogElement Element
                {
                    get;
                    private set;
                }

                public IGeometry this[int oid]
                {
                    get
                    {
                        // A missing OID gives null instead of throwing.
                        m_intersectedBoundaryFeaturePoints.TryGetValue(oid, out IGeometry point);
                        return point;
                    }

                    set
                    {
                        // Setting an OID that is already stored replaces its geometry, so the last
                        // intersection recorded for a feature wins.
                        m_intersectedBoundaryFeaturePoints[oid] = value;
                    }
                }

                #region IEnumerable<KeyValuePair<int,IGeometry>> Members

                public IEnumerator<KeyValuePair<int, IGeometry>> GetEnumerator()
                {
                    return m_intersectedBoundaryFeaturePoints.GetEnumerator();
                }

                #endregion

                #region IEnumerable Members

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                #endregion
            }

            /// <summary>
            /// Creates the element's ClipInfo the first time that element is seen, then stores the
            /// point under the OID.
            /// </summary>
            public void AddElementData(IFogElement element, int featureOid, IGeometry point)
            {
                if (!m_clipData.TryGetValue(element, out ClipInfo clipInfo))
                {
                    m_clipData[element] = clipInfo = new ClipInfo(element);
                }
                clipInfo[featureOid] = point;
            }

            /// <summary>
            /// Lazy iterator: an element that was never recorded yields an empty sequence rather
            /// than null.
            /// </summary>
            public IEnumerable<KeyValuePair<int, IGeometry>> GetAffectedFeatureIdAndGeometryPairs(IFogElement element)
            {
                if (m_clipData.TryGetValue(element, out ClipInfo ClipInfo))
                {
                    foreach (KeyValuePair<int, IGeometry> pair in ClipInfo)
                    {
                        yield return pair;
                    }
                }
            }

            /// <summary>
            /// Returns null when either the element or the OID has nothing recorded.
            /// </summary>
            public IGeometry GetAffectedFeatureGeometry(IFogElement element, int oid)
            {
                if (!m_clipData.TryGetValue(element, out ClipInfo ClipInfo))
                {
                    return null;
                }
                return ClipInfo[oid];
            }
        }

        #region IFogDisjointCatchmentCreator Members

        public IFogStructure Structure { get; set; }

        public IFogCatchmentCreator SimpleCreator { get; set; }

        public IFogCatchmentShapeDensifier CatchmentShapeDensifier { get; set; }

        public bool AutoAssignCatchmentsAfterCreating { get; set; }

        public double AutoAssignmentDistance { get; set; }

        /// <summary>
        /// This is the distance copied onto SimpleCreator before each creation.
        /// </summary>
        public double AutoAssignDistance { get; set; }

        /// <summary>
        /// Checks Structure, then SimpleCreator, then the densifier, and throws
        /// InvalidOperationException naming the first one that is missing.
        /// </summary>
        protected virtual void Validate()
        {
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is not specified");
            }
            if (SimpleCreator == null)
            {
                throw new InvalidOperationException("SimpleCreator is not specified");
            }
            if (CatchmentShapeDensifier == null)
            {
                throw new InvalidOperationException("CatchmentShapeDensifier is not specified");
            }
        }

        public virtual void CreateDisjointCatchment(IGeometry geometry)
        {
            Validate();

            // Validation runs before this check and outside the try block, so a misconfigured
            // creator throws InvalidOperationException even for a null geometry. A null geometry
            // itself is ignored.
            if (geometry == null)
            {
                return;
            }
            try
            {
                // Any failure during clipping, creation or densifying is rethrown as
                // FogCatchmentException with the original as its inner exception.
                CreateDisjointCatchmentUnsafe(geometry);
            }
            catch (Exception error)
            {
                throw new FogCatchmentException(
                    Resources.CANT_CREATE_CATCHMENT,
                    error);
            }
        }

        protected void CreateDisjointCatchmentUnsafe(IGeometry geometry)
        {
            // The context is filled during clipping with the points where the new polygon meets
            // existing catchments.
            ClipCatchmentContext clipContext = new ClipCatchmentContext();
            IFogConnectableAreaTypesCollection areasTypes = Structure.RunoffAreaTypes;
            // select only selected item from areas' types
            IFogRunoffSourceAreaType areaType = areasTypes.SelectedItem ?? areasTypes.FirstOrDefaultItemInSelectedGroup;
            // clip polygon by existing
            geometry = ClipPolygonByExistingInternal(areaType, geometry as IPolygon, clipContext);

            // If existing areas cover the whole input, nothing is created and no boundaries are
            // densified.
            if (geometry.IsNullOrEmpty())
            {
                return;
            }

            // create catchments
            SimpleCreator.AutoAssignCatchmentsAfterCreating = AutoAssignCatchmentsAfterCreating;
            // The auto-assign settings are pushed onto the shared creator before any catchment is
            // made, so they apply to every part.
            SimpleCreator.AutoAssignDistance = AutoAssignDistance;
            // A multipart remainder yields one catchment per part. For example, a polygon cut in
            // two by an existing area produces two catchments, each densified on its own.
            foreach (IGeometry polygon in geometry.SplitMultipartGeometry())
            {
                // Each part gets a fresh parameter set, which shows the dialog by default.
                int catchmentOid = SimpleCreator.CreateCatchment(polygon, new FogAreaConstructionParameters());

                // densify neighbours
                AddTopologicallySignificantPointsToAffectedBoundaries(polygon.CreateCopy(), catchmentOid);
            }
        }

        /// <summary>
        /// For every area type, in every group, that has an element, a copy of the new shape is
        /// projected into that element's feature class and its boundary features are densified.
        /// </summary>
        private void AddTopologicallySignificantPointsToAffectedBoundaries(IGeometry geometry, int newlyCreatedOid)
        {
            IFogConnectableAreaTypesCollection areaTypes = Structure.RunoffAreaTypes;
            // choose only selected area type
            IFogRunoffSourceAreaType currentAreaType = areaTypes.SelectedItem ?? areaTypes.FirstOrDefaultItemInSelectedGroup;

            foreach (IGrouping<string, IFogRunoffSourceAreaType> group in areaTypes)
            {
                foreach (IFogRunoffSourceAreaType areaType in group.Where(areaType => areaType.Element != null))
                {
                    IGeometry projectedGeometry = geometry.CopyAndProject(areaType.Element.ESRIFeatureClass);
                    // Only the current area type receives the new catchment's OID. Every other
                    // type receives -1. For example, a new catchment with OID 57 of type A is
                    // passed to A as 57 and to type B as -1.
                    CatchmentShapeDensifier.AddExtraPointsToBoundaryCatchments(areaType, projectedGeometry, areaType == currentAreaType ? newlyCreatedOid : -1);
                }
            }
        }

        #endregion

        #region clipping code

        /// <summary>
        /// Clips polygon by the existing catchments.
        /// </summary>
        /// <param name="areaType">Type of the area.</param>
        /// <param name="polygon">The polygon.</param>
        /// <returns>Remainder polygon of all polygons that are located beyond the existing catchments.</returns>
        protected virtual IGeometry ClipPolygonByExistingInternal(IFogRunoffSourceAreaType areaType, IPolygon polygon, ClipCatchmentContext clipContext)
        {
            // The clip works on a copy, so the caller's polygon is never calibrated, projected or
            // simplified.
            polygon = polygon.CreateCopy();
            // get catchments
            IFogElement element = areaType.Element;
            // A negative index means the field does not exist, and the filter is then purely
            // spatial.
            int CatchmentTypeFieldIndex = element.Fields.FindESRIIndex(CATCHMENT_TYPE_FOG_FIELD_NAME);
            string additionalWhereClause = string.Empty;
            if (CatchmentTypeFieldIndex >= 0)
            {
                additionalWhereClause = $"{element.Fields.FindESRIName(CATCHMENT_TYPE_FOG_FIELD_NAME)}={areaType.CatchmentType}";
            }
            // calibrate polygon
            polygon.Calibrate(element.ESRISpatialReference);
            // project poligon
            polygon.Project(element.ESRISpatialReference);
            // simplify
            polygon.Simplify(true);
            // create spatial filter for selecting catchments
            IQueryFilter filter = polygon.CreateSpatialFilter(element.ESRIFeatureClass);
            if (!String.IsNullOrEmpty(additionalWhereClause))
            {
                filter.WhereClause = additionalWhereClause;
            }
            // clip
            using (FOGCursor cur = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, true))
            {
                // Each intersecting feature is subtracted in turn. Because the operator is taken
                // from the current remainder each time, the cuts add up: with features A and B the
                // result is P minus A, then minus B.
                foreach (IFeature catchment in cur.Features)
                {
                    // Features with a null or empty shape are skipped, so they neither cut the
                    // polygon nor enter the context.
                    if (!catchment.Shape.IsNullOrEmpty())
                    {
                        IGeometry catchmentShape = catchment.ShapeCopy.Simplify(true);
                        var polygonAsTopologicalOperator = polygon as ITopologicalOperator;
                        if (polygonAsTopologicalOperator != null)
                        {
                            // The zero-dimensional intersection keeps only the points shared by
                            // the two shapes, which are stored for this feature's OID.
                            IGeometry intersectionGeometry = polygonAsTopologicalOperator.Intersect(catchmentShape, esriGeometryDimension.esriGeometry0Dimension);
                            if (clipContext != null && !intersectionGeometry.IsEmpty)
                            {
                                clipContext.AddElementData(element, catchment.OID, intersectionGeometry);
                            }
                            // Cutting a polygon fully covered by existing areas leaves an empty
                            // geometry, which makes the caller return without creating anything.
                            polygon = (IPolygon)polygonAsTopologicalOperator.Difference(catchmentShape);
                        }
                        // The simplified copy of each catchment shape is released right after use,
                        // and the filter once the cursor is closed.
                        CommonUtils.ReleaseComObject(catchmentShape);
                    }
                }
            }
            CommonUtils.ReleaseComObject(filter);
            return polygon;
        }

        #endregion
    }
}
