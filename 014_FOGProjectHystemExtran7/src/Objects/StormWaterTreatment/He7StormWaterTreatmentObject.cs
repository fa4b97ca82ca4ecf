/*
 * Represents one stormwater treatment point feature as a FOG object. It declares the treatment's
 * properties, derives a throttle flow rate from the area of the site areas assigned to it, and on
 * Store keeps connection lines and the inlets of dependent site areas and catchments in step with
 * its ID, inlet and location. Coordinates are edited through calculated X/Y properties; only after
 * SetCoordinates has run do edits to them mark the object modified and make Store rebuild the
 * point geometry before the base store. After a successful base store, a changed ID moves
 * connection lines to the new ID, and inlet or geometry changes rebuild them.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;


namespace FOG.Project.HystemExtran7.Objects.StormWaterTreatment
{
    public sealed class He7StormWaterTreatmentObject : He7FogObjectForGroupIntegration
    {
        /// <summary>
        /// Names of the calculated properties added at the end of the constructor, declared here
        /// rather than taken from He7StructureConstants.
        /// </summary>
        public const string X_COORDINATE = "XCoordinate";
        public const string Y_COORDINATE = "YCoordinate";
        public const string CALCULATED_THROTTLE_FLOW_RATE = "CalculatedThrottleFlowRate";

        /// <summary>
        /// These aliases let the group editing and object group classes refer to treatment fields
        /// through this type.
        /// </summary>
        public const string PROPERTY_STORMWATERTREATMENTID = He7StructureConstants.StormwaterTreatments.NAME;
        public const string PROPERTY_INLETID = He7StructureConstants.StormwaterTreatments.INLET_ID;
        public const string PROPERTY_AREA1 = He7StructureConstants.StormwaterTreatments.AREA_1;
        public const string PROPERTY_AREA2 = He7StructureConstants.StormwaterTreatments.AREA_2;
        public const string PROPERTY_DRAINAGEPERCENTAGE = He7StructureConstants.StormwaterTreatments.DRAINAGE_PERCENTAGE;
        public const string PROPERTY_HYDRAULICCONDUCTIVITY1 = He7StructureConstants.StormwaterTreatments.HYDRAULIC_CONDUCTIVITY_1;
        public const string PROPERTY_HYDRAULICCONDUCTIVITY2 = He7StructureConstants.StormwaterTreatments.HYDRAULIC_CONDUCTIVITY_2;
        public const string PROPERTY_OVERFLOWTOSEWERSYSTEM = He7StructureConstants.StormwaterTreatments.OVERFLOW_TO_SEWER_SYSTEM;
        public const string PROPERTY_OVERFLOWTROUGHTODITCH = He7StructureConstants.StormwaterTreatments.OVERFLOW_TROUGH_TO_DITCH;
        public const string PROPERTY_PLANNINGSTATE = He7StructureConstants.StormwaterTreatments.PLANNING_STATUS;
        public const string PROPERTY_REMARK = He7StructureConstants.StormwaterTreatments.REMARK;
        public const string PROPERTY_STREET = He7StructureConstants.StormwaterTreatments.STREET;
        public const string PROPERTY_THROTTLEFLOWRATE = He7StructureConstants.StormwaterTreatments.THROTTLE_FLOW_RATE;
        public const string PROPERTY_TYPE = He7StructureConstants.StormwaterTreatments.TYPE;
        public const string PROPERTY_VOLUME1 = He7StructureConstants.StormwaterTreatments.VOLUME_1;
        public const string PROPERTY_VOLUME2 = He7StructureConstants.StormwaterTreatments.VOLUME_2;
        public const string PROPERTY_MAXCATCHMENTYIELDFACTOR = He7StructureConstants.StormwaterTreatments.MAX_CATCHMENT_YIELD_FACTOR;
        public const string PROPERTY_MINTHROTTLEFLOWRATE = He7StructureConstants.StormwaterTreatments.MIN_THROTTLE_FLOW_RATE;
        public const string PROPERTY_EVAPORATIONFACTOR = He7StructureConstants.StormwaterTreatments.EVAPORATION_FACTOR;
        public const string PROPERTY_TIMEPATTERNID = He7StructureConstants.StormwaterTreatments.TIME_PATTERN_ID;
        public const string PROPERTY_EMPTYINGDURINGRAIN = He7StructureConstants.StormwaterTreatments.EMPTYING_DURING_RAIN;
        public const string PROPERTY_EMPTYINGTYPE = He7StructureConstants.StormwaterTreatments.EMPTYING_TYPE;
        public const string PROPERTY_EMPTYINGDIRECT = He7StructureConstants.StormwaterTreatments.EMPTYING_DIRECT;
        public const string PROPERTY_EMPTYINGNUMBEROFINHABITANTS = He7StructureConstants.StormwaterTreatments.EMPTYING_NUMBER_OF_INHABITANTS;
        public const string PROPERTY_EMPTYINGWATERCONSUMPTION = He7StructureConstants.StormwaterTreatments.EMPTYING_WATER_CONSUMPTION;
        public const string PROPERTY_DRAINPIPEELEVATIONABOVEDITCHINVERT = He7StructureConstants.StormwaterTreatments.DRAIN_PIPE_ELEVATION_ABOVE_DITCH_INVERT;

        /// <summary>
        /// True once SetCoordinates has loaded X/Y from the shape; until then, X/Y edits do not
        /// count as geometry changes.
        /// </summary>
        private bool m_usingCalculatedCoordinates;
        /// <summary>
        /// Raised by an X/Y edit after SetCoordinates and cleared after a successful Store. It
        /// tells UpdateGeometry to rebuild the point.
        /// </summary>
        private bool m_coordinatesChanged;

        /// <summary>
        /// Kept so SetCoordinates can read the point shape.
        /// </summary>
        private readonly IFeature m_feature;

        public He7StormWaterTreatmentObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            m_feature = feature;

            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_STORMWATERTREATMENTID, FogObjectPropertyType.String));
            // The inlet is a secondary key onto the Pipe group's pipe ID field.
            AddProperty(new SecondaryKeyProperty(PROPERTY_INLETID, FogObjectPropertyType.String, "Pipe", He7PipeObjectGroup.FIELD_PIPEID));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_AREA1, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_AREA2, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_DRAINAGEPERCENTAGE, FogObjectPropertyType.Short));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_HYDRAULICCONDUCTIVITY1, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_HYDRAULICCONDUCTIVITY2, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_OVERFLOWTOSEWERSYSTEM, FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_OVERFLOWTROUGHTODITCH, FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_PLANNINGSTATE, FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_REMARK, FogObjectPropertyType.String));
            // Street and time pattern take their values from lookup tables on other groups' name
            // fields.
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_STREET, FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable(He7ObjectGroupCollection.Streets, He7StructureConstants.Streets.NAME) });
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_THROTTLEFLOWRATE, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_TYPE, FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_VOLUME1, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_VOLUME2, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_MAXCATCHMENTYIELDFACTOR, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_MINTHROTTLEFLOWRATE, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EVAPORATIONFACTOR, FogObjectPropertyType.Float));

            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_TIMEPATTERNID, FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable(He7ObjectGroupCollection.FlowPatterns, He7StructureConstants.FlowPatterns.NAME) });

            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EMPTYINGDURINGRAIN, FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EMPTYINGTYPE, FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EMPTYINGDIRECT, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EMPTYINGNUMBEROFINHABITANTS, FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_EMPTYINGWATERCONSUMPTION, FogObjectPropertyType.Float));

            AddProperty(new InternalProperty(He7StormWaterTreatmentObject.PROPERTY_DRAINPIPEELEVATIONABOVEDITCHINVERT, FogObjectPropertyType.Float));

            AddProperty(new CalculatedProperty(X_COORDINATE, FogObjectPropertyType.Float));
            AddProperty(new CalculatedProperty(Y_COORDINATE, FogObjectPropertyType.Float));
            AddProperty(new CalculatedProperty(CALCULATED_THROTTLE_FLOW_RATE, FogObjectPropertyType.Float));
            InitReplacingNulls();

            // The initial calculated throttle rate uses the min rate and yield factor just loaded,
            // and it queries the five site area tables on every construction.
            SetValue(CALCULATED_THROTTLE_FLOW_RATE, CalcThrottleFlowRate());
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7StormWaterTreatmentControl(this, Group.GroupName, this.Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
        {
            return this.Structure.Validators.ValidateForLiveWarning(this, sName, value);
        }

        /// <summary>
        /// Keeps two derived states in step with every unvalidated write: X/Y edits flag pending
        /// geometry, and edits to the min throttle rate or yield factor recompute the calculated
        /// throttle rate.
        /// </summary>
        public override void SetValueNoValidation(string propertyName, object value)
        {
            base.SetValueNoValidation(propertyName, value);

            if (propertyName == X_COORDINATE || propertyName == Y_COORDINATE)
            {
                // SetCoordinates sets the flag only after writing X and Y, so its first call does
                // not mark the object modified; any later X/Y write does.
                if (m_usingCalculatedCoordinates)
                {
                    IsModified = true;
                    m_coordinatesChanged = true;
                }
            }

            // Recomputes after the base call above has stored the new value, so
            // CalcThrottleFlowRate reads the edited rate or factor.
            if (propertyName == PROPERTY_MINTHROTTLEFLOWRATE || propertyName == PROPERTY_MAXCATCHMENTYIELDFACTOR)
            {
                SetValue(CALCULATED_THROTTLE_FLOW_RATE, CalcThrottleFlowRate());
            }
        }

        /// <summary>
        /// Sums the polygon area of Building, Road, Green, Water and VirtualArea features whose
        /// treatment field equals this ID, converts it to hectares, and returns the larger of the
        /// min throttle rate and area times yield factor. For example, 25,000 m² becomes 2.5 ha;
        /// with factor 10 and min 20, the result is max(20, 25) = 25.
        /// </summary>
        private double CalcThrottleFlowRate()
        {
            double totalArea = 0d;

            HashSet<string> siteAreaElementNames = new HashSet<string>();
            siteAreaElementNames.Add("Building");
            siteAreaElementNames.Add("Road");
            siteAreaElementNames.Add("Green");
            siteAreaElementNames.Add("Water");
            siteAreaElementNames.Add("VirtualArea");

            foreach (var siteAreaElementName in siteAreaElementNames)
            {
                var element = Structure[siteAreaElementName];

                var whereClause = FogQueryConstructor.FieldEquals(element, PROPERTY_STORMWATERTREATMENTID, ID);
                var queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(element, true, true, PROPERTY_STORMWATERTREATMENTID), whereClause);

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        var area = feature.Shape as IArea;
                        // Features without an area shape, or with zero or negative area, add
                        // nothing.
                        if (area != null && area.Area > 0d)
                        {
                            totalArea += area.Area;
                        }
                    }
                }
            }

            totalArea /= 10000;     // convert to ha

            // Missing values count as 0, so with no yield factor the result is max(min rate, 0).
            var minThrottleFlowRate = this.GetNullableValue<double>(PROPERTY_MINTHROTTLEFLOWRATE) ?? default(double);
            var maxCatchmentYieldFactor = this.GetNullableValue<double>(PROPERTY_MAXCATCHMENTYIELDFACTOR) ?? default(double);

            return Math.Max(minThrottleFlowRate, totalArea * maxCatchmentYieldFactor);
        }        

        /// <summary>
        /// Loads X/Y from the feature's point shape and switches on coordinate tracking. The cast
        /// requires the shape to be an IPoint.
        /// </summary>
        public void SetCoordinates()
        {
            IPoint p = (IPoint)m_feature.Shape;

            SetValueNoValidation(X_COORDINATE, p.X);
            SetValueNoValidation(Y_COORDINATE, p.Y);

            m_usingCalculatedCoordinates = true;
        }

        public override bool Store()
        {
            // Read before base.Store, so these hold the values the row had before this store and
            // can be compared with the new ones afterwards.
            string oldId = Row.GetRowValue<string>(He7StormWaterTreatmentObject.PROPERTY_STORMWATERTREATMENTID);
            string oldInlet = Row.GetRowValue<string>(He7StormWaterTreatmentObject.PROPERTY_INLETID);
            // Pending X/Y edits are turned into Geometry before base.Store; the return value says
            // whether that happened.
            bool geometryChanged = UpdateGeometry();

            bool stored = base.Store();
            if (stored)
            {
                // Cleared only on success, so a failed store keeps the pending geometry for the
                // next attempt.
                m_coordinatesChanged = false;
                var newInlet = GetValue<string>(He7StormWaterTreatmentObject.PROPERTY_INLETID);

                // A renamed treatment has its connection lines moved from the old ID to the new
                // one.
                if (oldId != ID)
                {
                    UpdateConnectionLines(oldId, ID);
                }

                // Lines are rebuilt for a new inlet or a moved point; a rename together with an
                // inlet change in one store runs both updates.
                if (oldInlet != newInlet || geometryChanged)
                {
                    UpdateConnectionLines();
                }

                // Only an inlet change is pushed to dependent site areas and catchments; a moved
                // point is not.
                if (oldInlet != newInlet)
                {
                    UpdateSiteAreaInlets(newInlet);
                    UpdateCatchmentAreaInlets(newInlet);
                }
            }

            return stored;
        }

        /// <summary>
        /// Builds a new point from the X/Y values in the element's spatial reference, treating a
        /// missing coordinate as 0, and reports whether it did so.
        /// </summary>
        private bool UpdateGeometry()
        {
            if (!m_coordinatesChanged)
            {
                return false;
            }

            var xCoordinate = this.GetNullableValue<double>(X_COORDINATE) ?? default(double);
            var yCoordinate = this.GetNullableValue<double>(Y_COORDINATE) ?? default(double);

            Geometry = GeometryUtils.CreatePoint(
                xCoordinate,
                yCoordinate,
                this.Element.ESRISpatialReference);
            return true;
        }

        /// <summary>
        /// Handles a rename. Connections that end at the treatment are deleted under the old ID and
        /// updated under the new one. Then its own source connections are deleted under the old ID
        /// and rebuilt for the new ID through a treatment-to-Pipe line type keyed on the inlet
        /// field.
        /// </summary>
        private void UpdateConnectionLines(string oldId, string newId)
        {
            var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);

            var stormwaterTreatmentElement = Structure[He7ObjectGroupCollection.StormwaterTreatment];

            connectionLineBuilder.DeleteAllConnectionsForTargetObject(stormwaterTreatmentElement, oldId);
            connectionLineBuilder.UpdateConnectionsForTargetObjects(Structure[He7ObjectGroupCollection.StormwaterTreatment], newId);

            connectionLineBuilder.DeleteAllConnectionsForSourceObjects(this.Element, oldId);
            connectionLineBuilder.UpdateConnectingLineForSingleSource(
                    new He7ConnectionLineType
                    {
                        SourceElement = Structure[He7ObjectGroupCollection.StormwaterTreatment],
                        TargetElement = Structure["Pipe"],
                        SourceForeignKeys = { PROPERTY_INLETID },
                    },
                    newId,
                    oldId);
        }

        /// <summary>
        /// Refreshes lines that end at this treatment, then rebuilds the lines that start from it.
        /// </summary>
        private void UpdateConnectionLines()
        {
            var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
            connectionLineBuilder.UpdateConnectionsForTargetObjects(Element, ID);

            UpdateConnectionLinesWhereStormwaterTreatmentIsSource();
        }

        private void UpdateConnectionLinesWhereStormwaterTreatmentIsSource()
        {
            var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
            // Deleting first keeps lines from the old inlet or position from remaining beside the
            // rebuilt ones.
            connectionLineBuilder.DeleteAllConnectionsForSourceObjects(this.Element, ID);
            connectionLineBuilder.BuildForSourceObjects(this.Element, ID);
        }

        /// <summary>
        /// Writes the new inlet into every site area associated with this treatment in the five
        /// site area groups, storing each one separately.
        /// </summary>
        private void UpdateSiteAreaInlets(string newInlet)
        {
            var groupNames = new[]
                             {
                                 He7SiteAreaObjectGroupCollection.Building,
                                 He7SiteAreaObjectGroupCollection.Green,
                                 He7SiteAreaObjectGroupCollection.Road,
                                 He7SiteAreaObjectGroupCollection.Water,
                                 He7SiteAreaObjectGroupCollection.VirtualArea
                             };

            foreach (string groupName in groupNames)
            {
                foreach (IFogObject siteArea in GetAssociatedObjects(groupName))
                {
                    siteArea.SetValueNoValidation(He7SiteAreaObject.PROPERTY_STORMINLETID, newInlet);
                    siteArea.Store();
                }
            }
        }

        /// <summary>
        /// Applies the same update to objects associated through the catchment group, using the
        /// catchment's storm inlet field.
        /// </summary>
        private void UpdateCatchmentAreaInlets(string newInlet)
        {
            string groupName = He7CatchmentObjectGroup.GROUP_NAME_CATCHMENT;

            foreach (var catchment in GetAssociatedObjects(groupName))
            {
                catchment.SetValueNoValidation(He7CatchmentObject.PROPERTY_STORMINLETID, newInlet);
                catchment.Store();
            }
        }
    }
}
