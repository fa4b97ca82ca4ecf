/*
 * Abstract base for site areas that act as runoff sources, holding their editable attributes and
 * keeping linked values and catchments consistent. SetValueNoValidation cascades changed values
 * into dependent fields: turning IndependentAssignment off on an area that overlaps a catchment
 * clears StormInletID, and a non-default AreaGroup sets PollutionCategory. Store saves through the
 * base class first and only then reacts to NoRunoff changing from true to false. In that case
 * FindUnderlyingCatchmentOid queries the Catchment layer with the area geometry, and
 * ChooseCatchmentWithGreatestIntersection breaks ties. The catchment found then has its own
 * NoRunoff set to false through an update cursor.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Objects;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7
{
    internal abstract class He7SiteAreaRunoffSourceObject : He7SiteRunoffSourceObject
    {
        protected He7SiteAreaRunoffSourceObject(
            string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // The connections model is built from the project structure with this object as its
            // owner.
            ConnectionsModel = new He7SiteAreaObjectConnections(project.Structure, this);
        }

        protected override void InitializeProperties()
        {
            AddProperty(new InternalProperty("Remark", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("AdditionalText1", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("AdditionalText2", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("StormInletID", FogObjectPropertyType.String));
            // StormwaterTreatmentID is registered as a secondary key pointing at the
            // StormwaterTreatmentID field of the StormwaterTreatment table, not as a plain
            // internal string.
            AddProperty(new SecondaryKeyProperty("StormwaterTreatmentID", FogObjectPropertyType.String, "StormwaterTreatment", "StormwaterTreatmentID"));
            AddProperty(new InternalProperty("NoRunoff", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("IndependentAssignment", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("LockedAssignment", FogObjectPropertyType.Boolean));
            // The integer id is shown to users through the Name column of the RunoffParameters
            // lookup table.
            AddProperty(new InternalProperty("ParameterSetId", FogObjectPropertyType.Integer)
            {
                LookupTable = new PropertyLookupTable("RunoffParameters", "Name")
            });
            AddProperty(new InternalProperty("RaingaugeId", FogObjectPropertyType.Integer)
            {
                LookupTable = new PropertyLookupTable("Raingauge", "Name")
            });
            AddProperty(new InternalProperty("RunoffConcentration", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("StoragesCount", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("StorageCoefficient", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("TravelTimeChannel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("TravelTimeSurface", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("LagTime", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("SlopeClass", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("AreaGroup", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("PollutionCategory", FogObjectPropertyType.Domain));
        }

        /// <inheritdoc />
        public override void SetValueNoValidation(string valueName, object value)
        {
            // The cascades run only when the new value differs from the current one, but the base
            // setter below runs in every case.
            if (!CommonUtils.AreObjectsEqual(GetValue(valueName), value))
            {
                // An unconvertible value counts as false here, so it also clears the storm inlet.
                // The nested call goes through this override, so its own change check applies.
                if (valueName == "IndependentAssignment" &&
                    IsOverlappedWithCatchment &&
                    !FogValuesConverter.ToBoolean(value, false))
                {

                    SetValueNoValidation("StormInletID", string.Empty);
                }

                if (valueName == "AreaGroup")
                {
                    var slopeClass = FogValuesConverter.ToEnum<EFlaechengruppe>(value, default(EFlaechengruppe));
                    // The default enum value yields no derived category, so PollutionCategory
                    // keeps whatever it had.
                    if (slopeClass != default(EFlaechengruppe))
                    {
                        SetValueNoValidation(
                            "PollutionCategory",
                            SiteAreaPollutionCategoryHelper.GetPollutionCategoryFromAreaGroup(slopeClass));
                    }
                }
            }
            base.SetValueNoValidation(valueName, value);
        }

        /// <inheritdoc />
        public override bool Store()
        {
            // This is read before base.Store so it holds the previously saved state. A missing or
            // null stored value counts as true, meaning no runoff.
            var originallyNoRunoff = FogValuesConverter.ToNullableType<bool>(
                GetStoredValue("NoRunoff")).GetValueOrDefault(true);
            if (!base.Store())
            {
                return false;
            }

            var newNoRunoffState = GetNullableValue<bool>("NoRunoff").GetValueOrDefault(true);
            // Only the change from no runoff to runoff touches catchments. A stored null (true)
            // with a new false triggers the update; stored false with new false, or any change to
            // true, does not.
            if (originallyNoRunoff && !newNoRunoffState)
            {
                UpdateIntersectingCatchments();
            }

            return true;
        }

        private void UpdateIntersectingCatchments()
        {
            var catchmentOid = FindUnderlyingCatchmentOid();
            // -1 is the sentinel from FindUnderlyingCatchmentOid for no intersecting catchment.
            if (catchmentOid < 0)
            {
                // no catchment is underlying this area. ignore
                return;
            }

            var he7Catchments = (IFogDataLayerSet)Structure["Catchment"];
            // An empty where clause is combined with an OID-in-list condition, so the cursor
            // visits just the chosen catchment.
            var filter = GdbUtils.CreateQueryFilter(
                string.Empty,
                FogQueryConstructor.OidInList(he7Catchments, new[] { catchmentOid }));
            using (var cursor = FOGCursor.MakeUpdateCursor(he7Catchments.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    he7Catchments.SetRowValue(feature, "NoRunoff", false);
                    // Each row change must be written back with UpdateCurrent, otherwise the
                    // cursor discards it.
                    cursor.UpdateCurrent();
                }
            }
        }

        private int FindUnderlyingCatchmentOid()
        {
            var he7Catchments = (IFogDataLayerSet)Structure["Catchment"];
            // The area is copied and projected into the catchment spatial reference so the spatial
            // filter and later intersections compare coordinates in one system.
            var geometryInCatchmentProjection = GeometryUtils.CopyAndProject(Geometry, he7Catchments.ESRISpatialReference);

            var filter = GdbUtils.CreateSpatialFilter(
                geometryInCatchmentProjection,
                he7Catchments.ESRIFeatureClass);
            filter.SubFields = FOGCursor.MakeFieldsList(he7Catchments, true, true);
            var underlyingCatchmentOids = new List<int>();
            using (var cursor = FOGCursor.MakeSearchCursor(he7Catchments.ESRIFeatureClass, filter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    underlyingCatchmentOids.Add(feature.OID);
                }
            }

            // With zero hits it returns -1, and with one hit it returns that OID without any area
            // calculation. With several hits the largest overlap decides.
            if (underlyingCatchmentOids.Count == 0)
            {
                return -1;
            }

            if (underlyingCatchmentOids.Count == 1)
            {
                return underlyingCatchmentOids[0];
            }

            return ChooseCatchmentWithGreatestIntersection(
                geometryInCatchmentProjection, underlyingCatchmentOids.ToArray());
        }

        private int ChooseCatchmentWithGreatestIntersection(IGeometry areaForCatchments, int[] catchmentOids)
        {
            var he7Catchments = (IFogDataLayerSet)Structure["Catchment"];
            // If every intersection is empty, this stays -1, which the caller treats as no
            // catchment.
            int newIndependentCatchment = -1;
            using (var cursor = FOGCursor.MakeSearchCursor(he7Catchments.ESRIFeatureClass.GetFeatures(catchmentOids, true)))
            {
                // Starting at MinValue lets the first non-empty intersection win regardless of its
                // size.
                double largestIntersection = double.MinValue;
                var areaForCatchmentsOperator = (ITopologicalOperator)areaForCatchments;
                foreach (IFeature feature in cursor.Features)
                {
                    // The catchment shape is simplified before the two-dimensional intersection,
                    // so only the shared polygon area is compared.
                    var intersection = areaForCatchmentsOperator.Intersect(
                        GeometryUtils.Simplify(feature.ShapeCopy, true),
                        esriGeometryDimension.esriGeometry2Dimension);
                    if (intersection.IsEmpty)
                    {
                        continue;
                    }

                    var area = System.Math.Abs(((IArea)intersection).Area);
                    // Strict comparison keeps the earliest catchment on ties. For overlaps of 120
                    // and 300, the second catchment's OID is returned.
                    if (area > largestIntersection)
                    {
                        largestIntersection = area;
                        newIndependentCatchment = feature.OID;
                    }
                }
            }

            return newIndependentCatchment;
        }
    }
}
