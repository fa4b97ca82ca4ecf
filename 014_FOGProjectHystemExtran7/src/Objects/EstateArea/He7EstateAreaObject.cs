/*
 * Represents one new estate area feature as an editable object with a fixed set of properties,
 * lookup tables for parameter set and rain gauge, and a link to a catchment. Construction
 * registers the properties, fills values, then computes the total area in hectares from the
 * feature geometry and stores it in a calculated property. The object ends construction
 * unmodified, and its editor control is created from the owning group's name and factory.
 */
using System;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using static FOG.Interfaces.StructureConstants;

namespace FOG.Project.HystemExtran7.Objects.EstateArea
{
    class He7EstateAreaObject : He7FogObjectForGroupIntegration
    {
        public He7EstateAreaObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Properties are registered first so the total area property exists when
            // InitializeTotalAreaByGeometry writes it.
            InitializeProperties();
            InitReplacingNulls();
            InitializeTotalAreaByGeometry();
            // Reset last so the object starts unmodified whatever the preceding initialization
            // steps recorded.
            IsModified = false;
        }

        /// <summary>
        /// Name of the calculated total area property; internal so other classes in the assembly
        /// can refer to it.
        /// </summary>
        internal const string TOTAL_AREA_VIRTUAL_PROPERTY = "TotalArea";

        protected void InitializeTotalAreaByGeometry()
        {
            var geometry = Geometry;
            var spatialReference = Structure.CalculationSpatialReference;
            // The area is computed in the structure's calculation spatial reference, not the
            // feature's own, and written without validation.
            var value = He7GeometryAreaCalculator.CalculateGeometryAreaInHectars(geometry, spatialReference);
            SetValueNoValidation(TOTAL_AREA_VIRTUAL_PROPERTY, value);
        }

        protected void InitializeProperties()
        {
            AddProperty(new InternalProperty(He7StructureConstants.NewEstateAreas.ID, FogObjectPropertyType.String));
            AddProperty(new InternalProperty(He7StructureConstants.NewEstateAreas.NEW_ESTATE_TYPE, FogObjectPropertyType.Domain));
            // Links the estate area to a catchment by matching this value against the catchment ID
            // field.
            AddProperty(new SecondaryKeyProperty(He7StructureConstants.NewEstateAreas.HOUSING_ESTATE_ID, FogObjectPropertyType.String, Catchments.ELEMENT_NAME, Catchments.CATCHMENT_ID));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.STORM_INLET_ID, FogObjectPropertyType.String));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.NO_RUNOFF, FogObjectPropertyType.Boolean));
            // The parameter set ID is chosen from the runoff parameter table, keyed by its name
            // field.
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.PARAMETER_SET_ID, FogObjectPropertyType.Field)
            {
                LookupTable = GetLookupTable(He7StructureConstants.RunoffParameters.ELEMENT_NAME, He7StructureConstants.RunoffParameters.NAME)
            });
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.RAINGAUGE_ID, FogObjectPropertyType.Field)
            {
                LookupTable = GetLookupTable(He7StructureConstants.Raingauge.ELEMENT_NAME, He7StructureConstants.Raingauge.RAINGAUGE_ID)
            });
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.RUNOFF_CONCENTRATION, FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.STORAGES_COUNT, FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.STORAGE_COEFFICIENT, FogObjectPropertyType.Double));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.TRAVEL_TIME_CHANNEL, FogObjectPropertyType.Double));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.TRAVEL_TIME_SURFACE, FogObjectPropertyType.Double));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.LAG_TIME, FogObjectPropertyType.Double));
            AddProperty(new CalculatedProperty(TOTAL_AREA_VIRTUAL_PROPERTY, FogObjectPropertyType.Double));
            AddProperty(new InternalProperty(He7StructureConstants.SiteAreas.SLOPE_CLASS, FogObjectPropertyType.Domain));
        }

        /// <summary>
        /// Each call creates a new lookup reference from the given table and ID field names.
        /// </summary>
        private static ILookupTableReference GetLookupTable(string tableName, string idFieldName)
        {
            return new PropertyLookupTable(tableName, idFieldName);
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // The control takes its group name and factory from the owning group.
            return new He7EstateAreaControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
