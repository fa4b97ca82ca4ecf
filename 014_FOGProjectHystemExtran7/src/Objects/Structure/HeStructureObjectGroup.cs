/*
 * Defines the object group for structures, named "Bauwerk" and keyed on "Name". It creates a
 * HeStructureObject for each existing feature. After a normal delete, and after deleting a
 * just-created object, the group removes the node items that belong to the deleted structures.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureNodeItem;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal class HeStructureObjectGroup : He7ObjectGroup
    {
        public HeStructureObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Bauwerk", Resources.STRUCTURE, Resources.STRUCTURE, "Name", "Name");
            // With CanSimpleCreate off, the group does not offer simple creation of new
            // structures.
            base.CanSimpleCreate = false;
            m_associatedGroupNames.Add("Bauwerk");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new HeStructureObject(parentGroup, feature, objectGroup, project);
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);
            DeleteAssociatedItems(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
            DeleteAssociatedItems(objectNamesToDelete);
        }

        private void DeleteAssociatedItems(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // A null or empty list of names returns early, so nothing is loaded or saved.
            if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
            {
                return;
            }
            // The query is deferred and skips entries whose ID is null. It is evaluated again for
            // each dataset in the loop.
            IEnumerable<string> deletedNames = from IFOGObjectName deletedName in objectNamesToDelete.Cast<IFOGObjectName>()
                                               where deletedName.ID != null
                                               select deletedName.ID;
            // The list holds exactly one dataset, the node item dataset. Edge items and
            // previous-structure items are not cleaned up here.
            List<IFogDependentSpecificObjectDataset> list = new List<IFogDependentSpecificObjectDataset>();
            list.Add(new HeStructureNodeItemDataset(base.GroupFactory.Project.Structure));
            foreach (IFogDependentSpecificObjectDataset dataset in list)
            {
                ((IFogRowProviderDataset)dataset).LoadData();
                foreach (string deletedName in deletedNames)
                {
                    ((IFogDependentOnDatasetChanges)dataset).OnParentItemRemoved(deletedName);
                }
                ((IFogRowProviderDataset)dataset).SaveData();
            }
        }
    }
}
