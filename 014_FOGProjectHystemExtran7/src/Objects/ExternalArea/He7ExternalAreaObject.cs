/*
 * Models an external area feature that drains to a manhole named by ManholeId. It derives four
 * read-only values. TotalArea is the geometry area in hectares. NotAllocatedArea is that total
 * minus the CN areas in CnAreaDataset, recomputed whenever those items change. Slope and
 * OrohydrographicFactor are recomputed from FromHeight, ToHeight and Length whenever one of them
 * is set through SetValueNoValidation. Store saves the CN areas first, then the feature, then
 * redraws the connecting line to the manhole and refreshes the connection layer.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    internal sealed class He7ExternalAreaObject : He7FogObjectForGroupIntegration
    {
        #region read-only members and private fields

        /// <summary>
        /// Decimal places kept for NotAllocatedArea.
        /// </summary>
        private const int AREA_PRECISION = 2;

        public const string NOT_ALLOCATED_AREA = "NotAllocatedArea";
        public const string TOTAL_AREA = "TotalArea";
        public const string OROHYDROGRAPHIC_FACTOR = "OrohydrographicFactor";
        public const string SLOPE = "Slope";

        #endregion


        #region constructor

        public He7ExternalAreaObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7ExternalAreaObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// Shared by both constructors. The order matters: TotalArea must be set from the geometry
        /// and the CN areas loaded before UpdateAssignedArea subtracts one from the other.
        /// </summary>
        private void Initialize()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            // ManholeId refers to the Manhole element's ManholeID, and the connection lines are
            // built from it.
            AddProperty(new SecondaryKeyProperty("ManholeId", FogObjectPropertyType.String, "Manhole", "ManholeID"));
            AddProperty(new InternalProperty("Comments", FogObjectPropertyType.String));


            AddProperty(new InternalProperty("FromHeight", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("ToHeight", FogObjectPropertyType.Double));
            AddProperty(new CalculatedProperty(SLOPE, FogObjectPropertyType.Double));

            AddProperty(new InternalProperty("BaseDischargeRate", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("CalculationMethod", FogObjectPropertyType.Domain));

            AddProperty(new InternalProperty("Length", FogObjectPropertyType.Double));
            AddProperty(new CalculatedProperty(NOT_ALLOCATED_AREA, FogObjectPropertyType.Double));
            AddProperty(new CalculatedProperty(OROHYDROGRAPHIC_FACTOR, FogObjectPropertyType.Double));

            var raingaugeProperty = new InternalProperty("RaingaugeId", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("Raingauge", "Name") };
            AddProperty(raingaugeProperty);
            var timePatternProperty = new InternalProperty("TimePatternId", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("FlowPatterns", "TimePatternID") };
            AddProperty(timePatternProperty);
            AddProperty(new CalculatedProperty(TOTAL_AREA, FogObjectPropertyType.Double));

            InitReplacingNulls();

            CnAreaDataset = new He7CnAreaDataset(Structure);
            // Loads only the CN areas belonging to this object's ID.
            CnAreaDataset.LoadForSingleParent(ID);
            CnAreaDataset.EditableItemsModified += OnCnAreasChanged;

            InitializeTotalAreaByGeometry();


            // Computes initial derived values so a freshly loaded object shows them before any
            // edit.
            UpdateAssignedArea();
            UpdateSlope();
        }

        public He7CnAreaDataset CnAreaDataset { get; private set; }

        private void OnPollutantDatasetEditableItemModified(object sender, EventArgs e)
        {
            IsModified = true;
        }

        private void InitializeTotalAreaByGeometry()
        {
            // Area is computed in the structure's calculation spatial reference, not the layer's
            // own.
            var geometryArea = He7GeometryAreaCalculator
                .CalculateGeometryAreaInHectars(Geometry, Structure.CalculationSpatialReference);
            SetValueNoValidation(TOTAL_AREA, geometryArea);
        }

        #endregion

        #region access to underlying data

        /// <summary>
        /// Any CN area edit marks the object modified and recomputes the unallocated area.
        /// </summary>
        private void OnCnAreasChanged(object sender, EventArgs e)
        {
            IsModified = true;
            UpdateAssignedArea();
        }

        /// <summary>
        /// Example: TotalArea 3.456 ha with CN areas 1.2 and 0.8 gives 3.456 − 2.0 = 1.456, rounded
        /// to 1.46. Deleted CN items are excluded. With no items the sum is 0, so the whole total
        /// is unallocated. A null total counts as 0 and can produce a negative result.
        /// </summary>
        private void UpdateAssignedArea()
        {
            double totalArea = GetNullableValue<double>(TOTAL_AREA).GetValueOrDefault();
            double totalAssignedArea = CnAreaDataset.EditableItems
                .WithoutDeletedItems()
                .Select(item => item.Area)
                .DefaultIfEmpty(0)
                .Sum();

            double notAssignedArea = totalArea - totalAssignedArea;
            notAssignedArea = Math.Round(notAssignedArea, AREA_PRECISION);

            SetValue(NOT_ALLOCATED_AREA, notAssignedArea);
        }

        #endregion

        #region view

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7ExternalAreaControl(this, Group.GroupName, Group.GroupFactory);
        }

        #endregion

        #region validation

        public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
        {
            return Structure.Validators.ValidateForLiveWarning(this, sName, value);
        }

        #endregion

        #region setters with slope calculation

        public override void SetValueNoValidation(string valueName, object value)
        {
            // The old name is read before base.SetValueNoValidation overwrites it, so the CN area
            // dataset can carry both names.
            if (valueName == "Name")
            {
                var oldValue = (string)GetValue(valueName);
                CnAreaDataset.OnParentItemRenamed(oldValue, (string)value);
            }

            base.SetValueNoValidation(valueName, value);

            // Only these three inputs trigger a recomputation; the SLOPE and
            // OROHYDROGRAPHIC_FACTOR writes inside UpdateSlope do not match, so there is no
            // recursion.
            if (valueName == "FromHeight" || valueName == "ToHeight" || valueName == "Length")
            {
                UpdateSlope();
            }
        }

        private void UpdateSlope()
        {
            // Null heights or length are treated as 0.
            double fromHeight = GetNullableValue<double>("FromHeight").GetValueOrDefault();
            double toHeight = GetNullableValue<double>("ToHeight").GetValueOrDefault();
            double length = GetNullableValue<double>("Length").GetValueOrDefault();

            // A rising flow path or a zero length gives slope 0; the terrain factor is then set
            // to 0 as well.
            if (fromHeight < toHeight || length == 0)
            {
                SetValueNoValidation(SLOPE, 0d);
                SetValueNoValidation(OROHYDROGRAPHIC_FACTOR, 0d);
                return;
            }

            // Example: FromHeight 105, ToHeight 100 and Length 500 give slope 0.01, stored as 1.0
            // (percent). The factor is 500 / (1000 × √0.01) = 5.0.
            double slope = (fromHeight - toHeight) / length;
            SetValueNoValidation(SLOPE, Math.Round(slope * 100d, 1));

            double orohydrographicFactor = 0;
            // Equal heights give slope 0; the check keeps the factor at 0 instead of dividing by
            // zero.
            if (slope != 0)
            {
                orohydrographicFactor = length / (1000 * Math.Sqrt(slope));
            }

            SetValueNoValidation(OROHYDROGRAPHIC_FACTOR, Math.Round(orohydrographicFactor, 1));
        }

        #endregion

        #region store

        public override bool Store()
        {
            // The name is read from the row before base.Store runs and is passed to the connection
            // line update.
            string name = Row.GetRowValue<string>("Name");

            // A deleted object first removes its CN areas from the dataset, so that SaveData
            // deletes them as well.
            if (Status == FogObjectStatus.Deleted)
            {
                CnAreaDataset.OnParentItemRemoved(ID);
            }

            CnAreaDataset.SaveData();

            // If the feature store fails, the method returns false without touching connection
            // lines; the CN area data has already been saved by then.
            if (!base.Store())
            {
                return false;
            }

            var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
            // Describes the link from this external area to the manhole whose ManholeID equals its
            // ManholeId.
            var externalAreaType = new He7ConnectionLineType
            {
                SourceElement = Structure["ExternalAreas"],
                TargetElement = Structure["Manhole"],
                SourceForeignKeys = { "ManholeId" }
            };
            connectionLineBuilder.UpdateConnectingLineForSingleSource(externalAreaType, ID, name);

            connectionLineBuilder.RefreshConnectionLayer(m_appContext);

            return true;
        }

        #endregion
    }
}
