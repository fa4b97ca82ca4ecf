using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;

using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7GreenObject : He7RealGeometrySiteAreaRunoffSourceObject
    {
        public He7GreenObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize the object properties collection.
        /// </summary>
        protected override void InitializeProperties()
        {
            // Setup internal properties of areas
            base.AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            // Call base init
            base.InitializeProperties();
        }
        /// <summary>
        /// Instantiate object control.
        /// </summary>
        /// <returns>Controller object.</returns>
        protected override IFogObjectControl InstantiateControl()
        {
            // The control is created with this object's group name and group factory.
            return new He7GreenControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
