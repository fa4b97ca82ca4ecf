using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;

namespace FOG.Project.HystemExtran7.Objects.Building
{
    /// <summary>
    /// A project management object representing a building 2D runoff source
    /// </summary>
    internal sealed class He7BuildingObject : He7RealGeometrySiteAreaRunoffSourceObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7BuildingObject"/> class.
        /// </summary>
        /// <param name="parentGroup">The parent group name.</param>
        /// <param name="feature">The inserted feature.</param>
        /// <param name="objectGroup">The grouping instance of the object.</param>
        /// <param name="project">The FOG project object.</param>
        public He7BuildingObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// Own properties are added before the base ones.
        /// </summary>
        protected override void InitializeProperties()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            // Links the building to a 2D building through that building's Name.
            AddProperty(new SecondaryKeyProperty("Runoff2DToBuilding", FogObjectPropertyType.String, "Buildings", "Name"));
            base.InitializeProperties();
        }
        
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7BuildingControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
