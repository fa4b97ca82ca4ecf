/*
 * Configures the Basin group as a dependent of the Manhole group, with at most one basin per
 * parent, and creates basin objects for it. It links basins to manholes by BasinID and ManholeID
 * and connects geometry changes to the parent manholes. It attaches the basin tabular-data
 * binding. It names "Storage" as the manhole flag that the base group resets when basins are
 * deleted.
 */
#region File_Header
#endregion


using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects.BasinBase;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.Basin
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Object group for Basin
    /// </summary>
    internal sealed class He7BasinObjectGroup : He7BasinBaseObjectGroup
    {
        #region Constructors

        public He7BasinObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // BasinID is passed both as the identifier field and as the last Init argument.
            Init(project, groupFactory, this,
                "Basin",
                Resources.BASIN_GROUP_NAME, Resources.BASIN_EDITOR_TITLE,
                "BasinID",
                "BasinID");

            ParentGroupName = "Manhole";

            CanSimpleCreate = true;
            // With a maximum of one object and the parent set to Manhole, each manhole can hold at
            // most one basin. This matches the exactly-one-manhole check in the binding
            // definition.
            MaxCountObjects = 1;
            m_associatedGroupNames.Add("Basin");
            // This is a single-value association, so each basin's BasinID points to one manhole's
            // ManholeID.
            AddAssociatedGroup("Manhole", "BasinID", "ManholeID", fogGroupAssociationType.SINGLE_VALUE);
            LinkGeometry("Manhole", fogGeometricallyLinkType.INFORM_PARENTS_OF_INVALID_GEOMETRY);

            // The binding uses the project structure and the basin definition, which the base
            // group later uses to delete curves along with the basins.
            TabularDataBinding = new He7DependentTabularDataBinding()
            {
                Structure = project.Structure,
                Definition = new He7BasinDependentTabularDataBindingDefinition()
            };
        }
        #endregion

        #region Overrides

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are ignored in favor of this group and its
            // stored project.
            return new He7BasinObject(parentGroup, feature, this, m_project);
        }
        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7BasinObject(parentObject, this, m_project);
        }
        #endregion

        #region Overrided members of He7BasinBaseObjectGroup to link basin and manhole
        /// <summary>
        /// The base OnAfterDelete uses this name to set the parent manholes' Storage field back to
        /// 0.
        /// </summary>
        protected override string ManholeFlagFieldInternalName
        {
            get
            {
                return "Storage";
            }
        }
        #endregion
    }
}
