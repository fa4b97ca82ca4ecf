/*
 * Site-level runoff dataset that decides whether an object may take a connection assignment. An
 * object may be assigned when it is independently assignable, or when its geometry does not
 * overlap a compatible catchment. The overlap test picks the catchment layer from the object's
 * group and sewage type. It first narrows candidates with a spatial filter, then confirms each
 * with an area intersection test.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7SiteRunoffObjectDataset : He7RunoffObjectDataset, IHe7SiteRunoffObjectDataset
    {
        protected He7SiteRunoffObjectDataset(IFogStructure structure) : base(structure)
        {
        }

        public override bool CanAssign(IFogObject fogObject)
        {
            // Example: an overlapping object that is not independently assignable gives false. One
            // with no overlap gives true either way.
            return IsIndependentlyAssignable(fogObject) || !OverlapsWithCompatibleCatchment(fogObject);
        }

        public abstract bool IsIndependentlyAssignable(IFogObject fogObject);

        public bool OverlapsWithCompatibleCatchment(IFogObject fogObject)
        {
            try
            {
                var objectFogElement = Structure[fogObject.Group.GroupName];

                var isSiteLayer = objectFogElement.IsSiteLayer;
                // Objects outside site layers never count as overlapping.
                if (!isSiteLayer)
                    return false;

                bool isPointSource = true;
                // Only point sources whose sewage type equals FreshWater search "Catchment". Other
                // point sources search "SanitaryCatchment". Every other group searches
                // "Catchment".
                if (fogObject.Group.GroupName == "PointSource")
                {
                    isPointSource = fogObject.GetNullableValue<He7PointSourceSewageType>("SewageType").GetValueOrDefault() ==
                                    He7PointSourceSewageType.FreshWater;
                }

                var catchmentType = isPointSource ? "Catchment" : "SanitaryCatchment";

                var fogElement = Structure[catchmentType];

                // The object's geometry is copied and projected into the catchment layer's
                // reference before it is used as a filter.
                var ownGeometryCopy = GeometryUtils.CopyAndProject(
                    fogObject.Geometry,
                    fogElement.ESRISpatialReference);

                var sourceQuery = GdbUtils.CreateSpatialFilter(
                    FOGCursor.MakeFieldsList(fogElement, true, true),
                    string.Empty,
                    ownGeometryCopy,
                    fogElement.Fields.ShapeFieldName,
                    esriSpatialRelEnum.esriSpatialRelIntersects);

                try
                {
                    using (FOGCursor surcharge = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, sourceQuery, true))
                    {
                        // The intersects filter finds candidates, then IsReallyIntersectingArea
                        // confirms each against the catchment polygon. The first confirmed match
                        // ends the search.
                        return surcharge.Features.Any(
                            f => GeometryUtils.IsReallyIntersectingArea(ownGeometryCopy, (IPolygon)f.Shape));
                    }
                }
                finally
                {
                    // The filter and the projected copy are released even when the cursor throws.
                    CommonUtils.ReleaseComObjects(sourceQuery, ownGeometryCopy);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
