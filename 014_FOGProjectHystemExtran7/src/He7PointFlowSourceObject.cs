/*
 * Models a point flow source as a runoff-source feature object, and keeps a derived model inflow
 * and this object's own pollutant rows in step with its attribute values. The constructor sets the
 * connections model and then calls Initialize. InitializeCustomValues works out the inflow once
 * and loads the pollutants for this object's ID. Each changed value then passes through
 * SetValueNoValidation, which can rename pollutant parents, clear the inlet, recalculate inflow or
 * recheck catchment overlap. Store writes pollutant changes, and removals for deleted objects,
 * before the base store.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.PointFlowSource;
using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7PointFlowSourceObject : He7SiteRunoffSourceObject
    {
        public He7PointFlowSourceObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // The connections model is assigned before Initialize, so it already exists while
            // Initialize runs.
            ConnectionsModel = new He7PointSourceObjectConnections(project.Structure, this);

            Initialize();
        }

        /// <summary>
        /// Street, TimePatternId and MeasurementDataId are Field properties whose values are
        /// resolved through the named lookup table and key column; the Double properties feed the
        /// inflow calculation for the different source types.
        /// </summary>
        protected override void InitializeProperties()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("InletID", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("LockedAssignment", FogObjectPropertyType.Boolean));
            AddProperty(
                new InternalProperty("IndependentAssignment", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("Comments", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Street", FogObjectPropertyType.Field)
                {LookupTable = new PropertyLookupTable("Streets", "StreetID")});
            AddProperty(new InternalProperty("House Number", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("SewageType", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("Source", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("TimePatternId", FogObjectPropertyType.Field)
                {
                    LookupTable =
                        new PropertyLookupTable("FlowPatterns", "TimePatternId")
                });
            AddProperty(new InternalProperty("MeasurementDataId", FogObjectPropertyType.Field)
                {LookupTable = new PropertyLookupTable("MeasurementData", "Name")});
            AddProperty(new InternalProperty("Inflow",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Factor",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("InflowModel",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("InflowDirect",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("FreshwaterConsumption",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("AccountingPeriod",
                FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("Deduction",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Persons",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("WaterConsumption",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("AverageHourlyUse",
                FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("InfiltrationWater",
                FogObjectPropertyType.Double));
        }

        /// <summary>
        /// Base values load first so the inflow calculation reads this object's attributes; the
        /// pollutant dataset then loads only rows whose parent is this ID.
        /// </summary>
        protected override void InitializeCustomValues()
        {
            base.InitializeCustomValues();

            UpdateModelInflow();

            PointSourcePollutantsDataset = new He7PointSourcePollutantDataset(Structure);
            PointSourcePollutantsDataset.LoadForSingleParent(ID);
            PointSourcePollutantsDataset.EditableItemsModified +=
                OnPointSourcePollutantDatasetEditableItemModified;
        }

        /// <summary>
        /// Pollutant edits change no attribute of this object, so the object is flagged as changed
        /// here instead.
        /// </summary>
        private void OnPointSourcePollutantDatasetEditableItemModified(object sender, EventArgs e)
        {
            IsModified = true;
        }

        public He7PointSourcePollutantDataset PointSourcePollutantsDataset { get; private set; }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7PointFlowSourceControl(this, Group.GroupName, Group.GroupFactory);
        }

        /// <summary>
        /// Equal values return at once, so a no-op assignment never renames pollutants, clears the
        /// inlet or recalculates inflow.
        /// </summary>
        public override void SetValueNoValidation(string valueName, object value)
        {
            if (CommonUtils.AreObjectsEqual(GetValue(valueName), value))
            {
                return;
            }

            if (valueName == "Name")
            {
                // The old name is read before the base setter replaces it, so the pollutant rows
                // can be moved from the old name to the new one.
                PointSourcePollutantsDataset.OnParentItemRenamed(((string) GetValue(valueName)), (string) value);
            }
            else if (valueName == "IndependentAssignment"
                     && IsOverlappedWithCatchment
                     && !FogValuesConverter.ToBoolean(value, false))
            {
                // Turning IndependentAssignment off while the source overlaps a catchment first
                // clears InletID through this same method; because InletID affects inflow, that
                // inner call recalculates inflow too.
                SetValueNoValidation("InletID", string.Empty);
            }

            base.SetValueNoValidation(valueName, value);

            // This runs after the base setter, so the calculator sees the new value.
            if (AffectsModelInflow(valueName))
            {
                UpdateModelInflow();
            }

            if (valueName == "SewageType")
            {
                // Changing SewageType can change which catchments count as compatible, so the
                // overlap flag is worked out again through the group's runoff dataset.
                IsOverlappedWithCatchment =
                    ((IHe7SiteRunoffSourceObjectGroup) Group).RunoffObjectDataset.OverlapsWithCompatibleCatchment(this);
            }
        }

        /// <summary>
        /// Source, InletID, Factor and InfiltrationWater always count. Any other property counts
        /// only when it feeds the selected source type: with Source = Direct, Persons gives false
        /// and InflowDirect gives true.
        /// </summary>
        private bool AffectsModelInflow(string propertyName)
        {
            if (propertyName == "Source"
                || propertyName == "InletID"
                || propertyName == "Factor"
                || propertyName == "InfiltrationWater")
            {
                return true;
            }

            // An unset Source is treated as Persons.
            He7PointSourceSourceType source = GetNullableValue<He7PointSourceSourceType>("Source")
                .GetValueOrDefault(He7PointSourceSourceType.Persons);

            switch (source)
            {
                case He7PointSourceSourceType.Direct:
                    return propertyName == "InflowDirect";
                case He7PointSourceSourceType.FreshWaterConsumption:
                    return propertyName == "FreshwaterConsumption"
                           || propertyName == "AccountingPeriod"
                           || propertyName == "Deduction";
                case He7PointSourceSourceType.Persons:
                    return propertyName == "Persons"
                           || propertyName == "WaterConsumption"
                           || propertyName == "AverageHourlyUse"
                           || propertyName == "TimePatternId";
            }

            // This is reached for source types that the switch does not list.
            return false;
        }

        /// <summary>
        /// A new calculator, built on the project structure, is given this object on every call.
        /// </summary>
        private void UpdateModelInflow()
        {
            He7PointSourceModelInflowCalculator inflowCalculator = new He7PointSourceModelInflowCalculator(Structure);
            inflowCalculator.UpdateModelInflow(this);
        }

        public override bool Store()
        {
            if (Status == FogObjectStatus.Deleted)
            {
                // A deleted object removes its pollutant rows before SaveData, so the removal is
                // saved too.
                PointSourcePollutantsDataset.OnParentItemRemoved(ID);
            }
            // Pollutants are saved before base.Store, whatever that call returns.
            PointSourcePollutantsDataset.SaveData();

            return base.Store();
        }
    }
}
