/*
 * Configures the group that holds soakaway objects, with Manhole as the parent group. The
 * constructor registers the group under the key "Soakaway" with BasinID as its ID field. It also
 * associates the group with manholes, links geometry to them by selection and sets up tabular data
 * through a basin-dependent binding on the project structure. The two factory overrides create
 * He7SoakawayObject instances, from an existing feature or as a new dependent of a parent object.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects.Soakaways
{
    /// <summary>
    /// He7SoakawayObjectGroup
    /// </summary>
    internal sealed class He7SoakawayObjectGroup 
        : FOG.Project.HystemExtran7.Objects.BasinBase.He7BasinBaseObjectGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7SoakawayObjectGroup"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="groupFactory">The factory.</param>
        public He7SoakawayObjectGroup(FOG.Interfaces.IFogProject project, FOG.Interfaces.IFogObjectGroupFactory groupFactory)
        {
            Init(project, 
                groupFactory, 
                this, 
                "Soakaway", 
                FOG.Project.HystemExtran7.Properties.Resources.SOAKAWAYS_GROUP_NAME,
                FOG.Project.HystemExtran7.Properties.Resources.SOAKAWAYS_EDITOR_TITLE,
                "BasinID",
                "BasinID");

            // Soakaways are attached to manholes, and MaxCountObjects is limited to 1.
            ParentGroupName = "Manhole";
            CanSimpleCreate = true;
            MaxCountObjects = 1;

            // The group lists itself among its associated group names.
            m_associatedGroupNames.Add("Soakaway");

            // This is the parent association: the soakaway's BasinID is paired with the manhole's
            // ManholeID.
            AddAssociatedGroup("Manhole", "BasinID", "ManholeID", FOG.Interfaces.fogGroupAssociationType.AssociationParent);
            
            LinkGeometry("Manhole", FOG.Interfaces.fogGeometricallyLinkType.Selection);

            TabularDataBinding = new He7DependentTabularDataBinding() 
            { 
                Structure = project.Structure, 
                Definition = new FOG.Project.HystemExtran7.Objects.Basin.He7BasinDependentTabularDataBindingDefinition() 
            };
        }

        /// <summary>
        /// CreateObjectAsExisting
        /// </summary>
        protected override FOG.Interfaces.IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, FOG.Interfaces.IFogObjectGroup objectGroup, FOG.Interfaces.IFogProject project)
        {
            // The objectGroup and project arguments are not passed on; the object is bound to this
            // group and to m_project instead.
            return new He7SoakawayObject(parentGroup, feature, this, m_project);
        }

        /// <summary>
        /// CreateNewDependentObject
        /// </summary>
        protected override FOG.Interfaces.IFogObject CreateNewDependentObject(FOG.Interfaces.IFogObject parentObject, FOG.Interfaces.IFogObjectGroup objectGroup, FOG.Interfaces.IFogProject project)
        {
            return new He7SoakawayObject(parentObject, this, m_project);
        }

        protected override string ManholeFlagFieldInternalName
        {
            get
            {
                // This supplies the manhole flag field name, the same string as the group key
                // passed to Init.
                return "Soakaway";
            }
        }
    }

}
