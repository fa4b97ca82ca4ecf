/*
 * Manages the external area objects. It creates them for existing features or as dependents of a
 * parent object, and uses He7ExternalAreaGroupEditing for group edits. Whenever objects are
 * deleted, whether stored ones or ones just created, it also removes their CN areas. For this it
 * loads the full CN area dataset, removes the entries for each deleted ID and saves once. Simple
 * creation is allowed and MaxCountObjects is set to 1.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;

namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    internal sealed class He7ExternalAreaObjectGroup : He7ObjectGroup
    {
        #region constructor

        public He7ExternalAreaObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "ExternalAreas", Resources.EXTERNAL_AREA_GROUP_NAME,
                Resources.EXTERNAL_AREA_EDITOR_TITLE, "Name", "Name");

            CanSimpleCreate = true;

            MaxCountObjects = 1;
            m_associatedGroupNames.Add("ExternalAreas");
        }

        #endregion

        #region base class overrides

        /// <summary>
        /// Base deletion runs first; the CN areas of the listed objects are removed afterwards.
        /// </summary>
        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);
            DeleteAssociatedCnAreas(objectNamesToDelete);
        }

        /// <summary>
        /// Objects that were never stored can still own CN areas, so these are cleaned up the same
        /// way.
        /// </summary>
        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
            DeleteAssociatedCnAreas(objectNamesToDelete);
        }

        /// <summary>
        /// The group and project arguments are not used; the object is tied to this group and its
        /// m_project.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ExternalAreaObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ExternalAreaObject(parentObject, this, m_project);
        }

        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7ExternalAreaGroupEditing();
        }

        #endregion

        #region access to underlying data

        /// <summary>
        /// A null or empty list returns before any dataset is loaded.
        /// </summary>
        private void DeleteAssociatedCnAreas(IFogGroupObjectNamesList objectNamesToDelete)
        {
            if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
                return;

            // Lazy query: it is evaluated in the foreach below, after the dataset has been loaded.
            // Entries with a null ID are skipped.
            var deletedElementNames = objectNamesToDelete.Cast<IFOGObjectName>()
                .Where(item => item.ID != null)
                .Select(item => item.ID);

            var cnAreaDataset = new He7CnAreaDataset(GroupFactory.Project.Structure);
            // The whole dataset is loaded here, not a single parent as in the object, because
            // several parents may be removed at once.
            cnAreaDataset.LoadData();

            foreach (string deletedName in deletedElementNames)
            {
                cnAreaDataset.OnParentItemRemoved(deletedName);
            }

            // A single save covers all removals.
            cnAreaDataset.SaveData();
        }

        #endregion
    }
}
