/*
 * A controller object tied to a pipe: both constructors funnel into Initialize, which registers a
 * secondary key linking HControllerID to the Pipe group's PipeID and two double-valued internal
 * properties, then runs the base setup and InitReplacingNulls. The editor control comes from
 * InstantiateControl, and ValidateValue returns null for every property and value.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7HControllerObject : He7PipeStructureObject
    {
        public He7HControllerObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup,
                                     IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7HControllerObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        protected override void Initialize()
        {
            AddProperty(new SecondaryKeyProperty("HControllerID", FogObjectPropertyType.Integer, "Pipe", "PipeID"));
            AddProperty(new InternalProperty("VariationRate", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("MaxWaterLevel", FogObjectPropertyType.Double));

            // The three properties are registered before the base setup runs, and
            // InitReplacingNulls is called only after both steps.
            base.Initialize();
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // The control gets this object plus the name and factory of the group the object
            // belongs to.
            return new He7HControllerControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return null;
        }
    }
}
