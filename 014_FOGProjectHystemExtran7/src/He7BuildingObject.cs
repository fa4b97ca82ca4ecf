/*
 * Building runoff source object built from a feature, a group and a project. It adds its building
 * id property on top of the inherited site-area properties and creates a building control for
 * editing.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects.SiteAreas;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Class represents building object.
    /// </summary>
    internal sealed class He7BuildingObject : He7SiteAreaRunoffSourceObject
    {
        /// <summary>
        /// Creates an instance of building object.
        /// </summary>
        public He7BuildingObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
                                   IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // Runs the inherited initialization sequence once the base constructor has stored the
            // feature, group and project.
            Initialize();
        }

        protected override void InitializeProperties()
        {
            // The building id is registered first, so it precedes every property the base adds
            // after it.
            AddProperty(new InternalProperty(He7StructureConstants.Buildings.ID,
                                                FogObjectPropertyType.FogBuildingId));
            base.InitializeProperties();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // The control takes the owning group's name and factory, so the group must already be
            // set when the control is requested.
            return new He7BuildingControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
