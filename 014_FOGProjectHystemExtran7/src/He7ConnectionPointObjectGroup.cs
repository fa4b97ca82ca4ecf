/*
 * Sets up the group of pipe connection points as a child of the Pipe group. Each pipe gets at most
 * one connection point, joined one to one through ConnectionPointID and PipeID. Its geometry is
 * linked from a point on the pipe. Objects come either from existing features or as dependents
 * created for a parent pipe.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.Objects;

using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Группа объектов - точка подключения
    /// </summary>
    internal sealed class He7ConnectionPointObjectGroup : FOGBaseConnectionPointObjectGroup
    {
        //================================ Class constructors
        public He7ConnectionPointObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "ConnectionPoint",
                Resources.CONNECTION_POINT_GROUP_NAME, Resources.CONNECTION_POINT_EDITOR_TITLE, "ConnectionPointID", "ConnectionPointID");
            ParentGroupName = "Pipe";
            CanSimpleCreate = false;
            // Together with the one-to-one association below, this limit gives a pipe no more than
            // one connection point.
            MaxCountObjects = 1;
            NeedTabs = false;
            m_associatedGroupNames.Add("ConnectionPoint");
            AddAssociatedGroup("Pipe", "ConnectionPointID", "PipeID", fogGroupAssociationType.OneToOne);
            // FromPointLink ties the connection point's geometry to the geometry of the Pipe
            // group.
            LinkGeometry("Pipe", fogGeometricallyLinkType.FromPointLink);
        }
        //================================ Class Methods
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ConnectionPointObject(parentGroup, feature, this, m_project);
        }
        /// <summary>
        /// Used when a connection point is made for a given parent rather than loaded from a
        /// feature; the objectGroup and project arguments are replaced by this group and m_project.
        /// </summary>
        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ConnectionPointObject(parentObject, this, m_project);
        }
    }
}
