/*
 * Models a throttle that hangs off a pipe and keeps its tabular curve data in step with it. Each
 * object registers its properties and takes its own tabular binding from the binding its group
 * holds. A later change in that binding marks the object as modified. A rename passes the old and
 * new ID to the binding. Storing either drops the object's curves or pushes them on save, before
 * the base store runs.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7ThrottleObject : He7PipeStructureObject, IHe7SimpleTabularDataAssociated
    {
        public He7ThrottleObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7ThrottleObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        protected override void Initialize()
        {
            AddProperty(new SecondaryKeyProperty("ThrottleID", FogObjectPropertyType.String, "Pipe", "PipeID"));
            AddProperty(new InternalProperty("Type", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("BottomLine", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Exponent", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Coefficient", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NoReturnFlow", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("RetentionWaterLevel", FogObjectPropertyType.Domain));
            // The per-object binding comes from the group's shared binding, so Group must already
            // be set by the base constructor, and the cast fails unless the group is a
            // He7ThrottleObjectGroup.
            TabularDataBinding = ((He7ThrottleObjectGroup)Group).TabularDataBinding.CreateBindingForObject(this);
            base.Initialize();
            // Runs after base.Initialize, once the base class has done its own setup on the
            // properties added above.
            InitReplacingNulls();
            InitializeTabularDataBinding();
        }

        private void InitializeTabularDataBinding()
        {
            // Any change in the dependent tabular data flags the throttle as modified, so it is
            // written on the next store even if none of its own properties changed.
            TabularDataBinding.DependencyModified += (sender, args) =>
            {
                IsModified = true;
            };
            TabularDataBinding.InitializeForObject();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7ThrottleControl(this, Group.GroupName, Group.GroupFactory);
        }

        public He7DependentTabularDataBindingOnObject TabularDataBinding { get; private set; }

        #region Overrides of FogObjectBase

        protected override void OnPropertyValueChanging(IObjectProperty property, object newValue)
        {
            base.OnPropertyValueChanging(property, newValue);

            // The current value is still the old ID at this point, so the binding gets both old
            // and new names and can re-key the curves tied to this throttle.
            if (property.Name == "ThrottleID")
            {
                TabularDataBinding.OnOwnerRenamed(GetValue<string>("ThrottleID"), (string)newValue);
            }
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return null;
        }

        #endregion Overrides of FogObjectBase

        /// <summary>
        /// Curves are handled before base.Store, so the tabular data is updated alongside the
        /// object itself in the same store call.
        /// </summary>
        public override bool Store()
        {
            if (Status == FogObjectStatus.Deleted)
            {
                TabularDataBinding.DeleteAssociatedCurves();
            }
            else //Update or InsertToDb
            {
                TabularDataBinding.OnObjectSaved();
            }

            return base.Store();
        }
    }
}
