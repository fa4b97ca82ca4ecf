/*
 * Represents one catchment area feature as an editable runoff-source object. The constructor
 * attaches a connections model built from the project structure and then calls Initialize(). The
 * overrides below declare the catchment's properties, fill the calculated total area from the
 * feature geometry, and supply the editing control. The area is measured in hectares in the
 * structure's calculation spatial reference, rounded, and written straight into the calculated
 * property.
 */
using System;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.Objects.RunoffSource;

using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Objects.Catchment;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Auxiliaries;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7CatchmentObject : He7RunoffSourceObject
    {
        /// <summary>
        /// Key of the calculated area property; InitializeTotalAreaByGeometry writes its value.
        /// </summary>
        internal const string TOTAL_AREA_VIRTUAL_PROPERTY = "TotalArea";
        internal const string PROPERTY_STORMINLETID = He7StructureConstants.Catchments.STORM_INLET_ID;

        public He7CatchmentObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // The connections model is assigned before Initialize() is called, so it already
            // exists when initialization starts.
            ConnectionsModel = new Objects.Catchment.He7CatchmentObjectConnections(project.Structure, this);
            Initialize();
        }

        //================================ Class InitializeProperties()
        protected override void InitializeProperties()
        {
            base.AddProperty(new CalculatedProperty(TOTAL_AREA_VIRTUAL_PROPERTY, FogObjectPropertyType.Double));
            base.AddProperty(new InternalProperty("CatchmentID", FogObjectPropertyType.String));
            base.AddProperty(new InternalProperty("StormInletID", FogObjectPropertyType.String));
            // Unlike the plain internal properties around it, StormwaterTreatmentID is a secondary
            // key that points at the StormwaterTreatmentID field of the StormwaterTreatment group.
            base.AddProperty(new SecondaryKeyProperty("StormwaterTreatmentID", FogObjectPropertyType.String, "StormwaterTreatment", "StormwaterTreatmentID"));
            base.AddProperty(new InternalProperty("NoRunoff", FogObjectPropertyType.Boolean));
            base.AddProperty(new InternalProperty("LockedAssignment", FogObjectPropertyType.Boolean));
            base.AddProperty(new InternalProperty("SealingDegree", FogObjectPropertyType.Double));
            base.AddProperty(new InternalProperty("AreaCoverageDegree", FogObjectPropertyType.Double));
            base.AddProperty(new InternalProperty("Remark", FogObjectPropertyType.String));
            base.AddProperty(new InternalProperty("AdditionalText1", FogObjectPropertyType.String));
            base.AddProperty(new InternalProperty("AdditionalText2", FogObjectPropertyType.String));
            base.AddProperty(new InternalProperty("Kennzeichen", FogObjectPropertyType.String));
        }
        protected override void InitializeCustomValues()
        {
            InitializeTotalAreaByGeometry();
        }
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7CatchmentControl(this, Group.GroupName, Group.GroupFactory);
        }
        /// <summary>
        /// Renaming a catchment triggers no extra handling here; the override does nothing.
        /// </summary>
        protected override void OnObjectRenamed(string oldName, string newName)
        {
        }

        private void InitializeTotalAreaByGeometry()
        {
            // The geometry area comes back in hectares and is cast to decimal before it is
            // rounded.
            decimal totalAreaValue = (decimal)He7GeometryAreaCalculator
                .CalculateGeometryAreaInHectars(this.Geometry, Structure.CalculationSpatialReference);
            // Keeps four decimals, so 1.234567 ha becomes 1.2346; decimal Math.Round rounds halves
            // to even, so 0.12345 becomes 0.1234.
            totalAreaValue = Math.Round(totalAreaValue, 4);
            // The rounded value is stored through SetValueNoValidation under the calculated
            // TotalArea key.
            SetValueNoValidation(TOTAL_AREA_VIRTUAL_PROPERTY, totalAreaValue);
        }
    }
}
