/*
 * Models a valve that hangs off a pipe and derives two heights from the valve's levels and the
 * bottom level of the manhole named by FromManholeID. OpeningHeight is StartLevel minus that
 * bottom level. MaxOpeningHeight is MaxLevel minus the same bottom level. Both are computed at
 * construction and again whenever one of those three inputs is set, and any missing input counts
 * as 0.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects.Valve
{
    internal class He7ValveObject : He7PipeStructureObject
    {
        public const string OPENING_HEIGHT = "OpeningHeight";
        public const string MAX_OPENING_HEIGHT = "MaxOpeningHeight";
        public const string FROM_MANHOLE_BOTTOM_LEVEL = "From manhole bottom level";
        public const string FROM_MANHOLE_BOTTOM_STATUS = "From manhole bottom status";
        #region Constructors

        public He7ValveObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7ValveObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// The height update runs last, after every property it reads or writes has been added,
        /// base initialization has run and nulls have been replaced.
        /// </summary>
        protected override void Initialize()
        {
            // ID's:
            AddProperty(new SecondaryKeyProperty(
                "ValveID", FogObjectPropertyType.Integer,
                "Pipe", "PipeID"));

            AddProperty(new ExternalProperty(
                "FromManholeID", FogObjectPropertyType.Integer,
                "Pipe", "FromManholeID"));

            // Properties:
            AddProperty(new InternalProperty("ProfileType", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("GateLength", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("MaxLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("StartLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("LossCoefficient", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("OperationVelocity", FogObjectPropertyType.Double));

            // Calculated
            AddProperty(new CalculatedProperty(OPENING_HEIGHT, FogObjectPropertyType.Double));
            AddProperty(new CalculatedProperty(MAX_OPENING_HEIGHT, FogObjectPropertyType.Double));

            base.Initialize();
            InitReplacingNulls();
            // Example: StartLevel 12.5, MaxLevel 14.0 and a manhole BottomLevel of 10.0 give
            // OpeningHeight 2.5 and MaxOpeningHeight 4.0.
            UpdateOpeningHeights();
        }
        #endregion

        #region Other public methods

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7ValveControl(this, Group.GroupName, Group.GroupFactory);
        }

        #endregion

        #region IFogObject members

        public override IFogValidationResult ValidateValue(string sName, object value, FOG.Interfaces.IFOGValuesDictionary additionalValues)
        {
            // additionalValues is ignored; each value is checked on its own by the shared
            // live-warning validator.
            return Structure.Validators.ValidateForLiveWarning(this, sName, value);
        }

        public override void SetValueNoValidation(string valueName, object value)
        {
            // Call base.
            base.SetValueNoValidation(valueName, value);

            // Only these three inputs feed the calculated heights, so other names skip the
            // recalculation; the base call comes first so the new value is the one read.
            if (valueName== "FromManholeID" || valueName == "StartLevel" || valueName == "MaxLevel")
            {
                UpdateOpeningHeights();
            }
        }

        private void UpdateOpeningHeights()
        {
            // A missing level falls back to 0.0, so with no manhole found OpeningHeight simply
            // equals StartLevel, e.g. 12.5 stays 12.5.
            double nullValue = default(double);
            double maxLevel = GetNullableValue<double>("MaxLevel") ?? nullValue;
            double startLevel = GetNullableValue<double>("StartLevel") ?? nullValue;
            double bottomLevel = GetFromManholeBottomLevel() ?? nullValue;

            SetCalculatedValue(OPENING_HEIGHT, startLevel - bottomLevel);
            SetCalculatedValue(MAX_OPENING_HEIGHT, maxLevel - bottomLevel);
        }

        private double? GetFromManholeBottomLevel()
        {
            // The ID is read as a string although it is registered as Integer; an empty ID gives
            // null, which the caller turns into 0.
            string nellId = GetValue<string>("FromManholeID");
            if (string.IsNullOrEmpty(nellId))
            {
                return null;
            }
            // If the lookup yields nothing or an object that is not an IFogDynamicObject, nell is
            // null and so is the result, as when BottomLevel itself is null.
            IFogDynamicObject nell = Group.GroupFactory.GetGroup("Manhole").GetObject(nellId) as IFogDynamicObject;
            return nell?.GetNullableValue<double>("BottomLevel");
        }
        #endregion
    }
}
