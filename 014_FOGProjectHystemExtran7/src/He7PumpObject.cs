/*
 * Represents a pump that sits on a pipe and keeps the pump's curve data in step with the pump's
 * own state. Both constructors run Initialize. It registers the pump properties, calls base
 * initialization, and then takes a per-object binding from the group's shared tabular-data
 * binding. Three routes send changes to that binding. A change of Type can switch the curve type,
 * a PumpID rename passes the old and new names on, and Store deletes or saves the curves before
 * the base store runs.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7PumpObject : He7PipeStructureObject, IHe7SimpleTabularDataAssociated
    {
        public He7PumpObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup,
                             IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7PumpObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        protected override void Initialize()
        {
            // PumpID is a secondary key tied to Pipe.PipeID, so a pump is identified by the pipe
            // it belongs to; ControlManholeID refers to Manhole.ManholeID in the same way.
            AddProperty(new SecondaryKeyProperty("PumpID", FogObjectPropertyType.String, "Pipe", "PipeID"));
            AddProperty(new SecondaryKeyProperty("ControlManholeID", FogObjectPropertyType.String, "Manhole",
                                                 "ManholeID"));
            AddProperty(new InternalProperty("Type", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("StartLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("StopLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("InitialStatusOn", FogObjectPropertyType.Boolean));

            base.Initialize();

            // The cast requires the owning group to implement
            // IHe7SimpleTabularDataAssociatedGroup; any other group makes Initialize throw
            // InvalidCastException.
            TabularDataBinding
                = ((IHe7SimpleTabularDataAssociatedGroup)Group).TabularDataBinding.CreateBindingForObject(this);

            InitReplacingNulls();
            InitializeTabularDataBinding();
        }

        private void InitializeTabularDataBinding()
        {
            // The handler is attached before InitializeForObject runs. Any dependency change the
            // binding reports, including one raised during that call, then marks the pump as
            // modified.
            TabularDataBinding.DependencyModified += (sender, args) => IsModified = true;
            TabularDataBinding.InitializeForObject();
        }

        public Objects.He7DependentTabularDataBindingOnObject TabularDataBinding { get; private set; }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7PumpControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value,
                                                           IFOGValuesDictionary additionalValues)
        {
            return null;
        }

        public override void SetValueNoValidation(string valueName, object value)
        {
            // The old curve type is read before base.SetValueNoValidation stores the new Type, so
            // the two can still be compared. For example, Offline to Online maps to
            // PumpingCurveOnOff on both sides, so nothing happens. Online to
            // OnlineWithReferenceLine switches to PumpingCurveRefLine and calls OnTypeChanged.
            if (valueName == "Type")
            {
                var oldType = TabularDataBinding.GetCurveType();
                var newType = TabularDataBinding.GetCurveType(valueName, value);
                if (oldType != newType)
                {
                    TabularDataBinding.OnTypeChanged(newType);
                }
            }

            base.SetValueNoValidation(valueName, value);
        }

        protected override void OnPropertyValueChanging(IObjectProperty property, object newValue)
        {
            base.OnPropertyValueChanging(property, newValue);

            if (property.Name == "PumpID")
            {
                // GetValue supplies the current PumpID as the old name, and newValue supplies the
                // new one, so the binding can re-key its curves.
                TabularDataBinding.OnOwnerRenamed(GetValue<string>("PumpID"), (string)newValue);
            }
        }

        public override bool Store()
        {
            // The curves are handled first, and the method returns base.Store's result. A deleted
            // pump removes its curves, and any other status saves them.
            if (Status == FogObjectStatus.Deleted)
            {
                // Must delete associated tabular data
                TabularDataBinding.DeleteAssociatedCurves();
            }
            else
            {
                TabularDataBinding.OnObjectSaved();
            }

            return base.Store();
        }
    }
}
