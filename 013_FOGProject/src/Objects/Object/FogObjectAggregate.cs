/*
 * Collects a root object and related objects into one working set so they can be validated,
 * repaired, stored, reset and given controls together. The constructor fixes the root.
 * InitializeForOriginOnly or InitializeWithDependecies fills AllObjects,
 * AddParentsIfNotIncludedBefore can extend it, and AddNewDependentObject adds objects created
 * later. Every object that enters through AddObject also gets an entry in
 * ControlInstantiantionStatus, which InstantiateControlForObject checks before it creates a
 * control. The bulk operations walk AllObjects in insertion order, and most of them act only on
 * objects flagged as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.Object
{
    using FOG.Common.Properties;

    public class FogObjectAggregate
    {
        /// <summary>
        /// Tracked objects in the order they were added. The list does not reject duplicates, so
        /// the callers that need uniqueness check Contains first.
        /// </summary>
        private List<IFogObject> AllObjects { get; }
        /// <summary>
        /// Per-object flag that starts as false when the object is added and becomes true once a
        /// control is requested. Lookups rely on the objects' own equality and hashing.
        /// </summary>
        private Dictionary<IFogObject, bool> ControlInstantiantionStatus { get; }

        public FogObjectAggregate(IFogObject root)
        {
            if (root == null)
            {
                // A null root is rejected here because most methods dereference Root without
                // checking it.
                throw new ArgumentNullException("root");
            }
            Root = root;
            AllObjects = new List<IFogObject>();
            ControlInstantiantionStatus = new Dictionary<IFogObject, bool>();
        }

        public void Clear()
        {
            // After Clear, Root is null and both collections are empty. Methods that read
            // Root.Group then throw NullReferenceException, and control-status queries throw for
            // every object.
            Root = null;
            AllObjects.Clear();
            ControlInstantiantionStatus.Clear();
        }

        public IFogObject Root { get; private set; }

        public void InitializeForOriginOnly()
        {
            // Adds only the root and does not check for duplicates, so calling this twice lists
            // the root twice.
            AddObject(Root);
        }

        /// <summary>
        /// Initializes the aggregate with all objects associated with the Root object.
        /// </summary>
        public void InitializeWithDependecies()
        {
            // Walks each associated group name of the root's group and asks the root for its
            // objects in that group. The root itself is added only if one of these lookups returns
            // it.
            foreach (var dependentObjectName in Root.Group.AssociatedGroupNames)
            {
                var dependentObjects = Root.GetAssociatedObjects(dependentObjectName);
                foreach (var dependentObject in dependentObjects)
                {
                    // Skips objects that are already tracked, so an object reached through two
                    // group names is added once.
                    if (!AllObjects.Contains(dependentObject))
                    {
                        AddObject(dependentObject);
                    }
                }
            }
        }

        private void AddObject(IFogObject fogObject)
        {
            // AddObject is the single entry point that keeps the list and the status map in step.
            // The indexer assignment overwrites an existing status instead of throwing, which
            // resets it to false.
            AllObjects.Add(fogObject);
            ControlInstantiantionStatus[fogObject] = false;
        }

        /// <summary>
        /// Initializes the aggregate with parents of all currently tracked objects. If a parent is already present in the aggregate, nothing is done.
        /// </summary>
        public void AddParentsIfNotIncludedBefore()
        {
            // The count is captured before the loop, so parents appended during the loop are not
            // visited and their own parents are not added. For a chain A, B, C with only A
            // tracked, one call adds B and a second call adds C.
            for (int i = 0, instancesCount = AllObjects.Count; i < instancesCount; i++)
            {
                var item = AllObjects[i];
                if (item.Parent == null)
                {
                    continue;
                }
                item.Parent.Group.GetObject(item.Parent.ID);

                if (!AllObjects.Contains(item.Parent))
                {
                    AddObject(item.Parent);
                }
            }
        }

        public List<IFogObjectValidationResult> ValidateAllObjects()
        {
            // Only modified objects are validated, and only failed results are kept. An empty list
            // therefore means either nothing failed or nothing was modified, and a null result
            // counts as no failure.
            var unresultList = new List<IFogObjectValidationResult>();

            foreach (var obj in AllObjects)
            {
                if (obj != null && obj.IsModified)
                {
                    var result = obj.ValidateObject();
                    if (result != null && !result.Validated)
                    {
                        unresultList.Add(result);
                    }
                }
            }
            return unresultList;
        }

        /// <summary>
        /// Repairs the warnings of all modified objects.
        /// </summary>
        public void RepairAllWarnings()
        {
            foreach (var item in AllObjects)
            {
                if (item != null && item.IsModified)
                {
                    item.RepairWarnings();
                }
            }
        }

        /// <summary>
        /// Stores every modified object through its group and returns those objects in list order.
        /// An exception in the row check stops the loop, so objects stored earlier stay stored and
        /// no list is returned.
        /// </summary>
        public List<IFogObject> StoreAllObjectsAndReturnChanged()
        {
            var modifiedObjects = new List<IFogObject>();
            foreach (var item in AllObjects)
            {
                if (item == null || !item.IsModified)
                {
                    continue;
                }
                // Objects with a negative OID skip the row check and go straight to storing. For
                // the others, any exception while re-reading the row, including a failed cast to
                // IFogRowProvider, is wrapped in FogObjectRowDoesNotExistException.
                if (item.OID >= 0)
                {
                    try
                    {
                        var element = ((IFogRowProvider)item).Row.Element;
                        var objectDataset = element.ESRITable;
                        var row = objectDataset.GetRow(item.OID);
                        // This is needed just for a check for validity of object
                        if (element.IsFeatureClass)
                        {
                            // For feature classes the first value of the row is also read, so a
                            // failure in that read surfaces as the same wrapped exception.
                            var shape = row.Value[0];
                        }
                    }
                    catch (Exception exc)
                    {
                        throw new FogObjectRowDoesNotExistException(
                            String.Format(Resources.ROW_DOES_NOT_EXIST_IN_TABLE,
                                          item.OID, ((IFogRowProvider)item).Row.Element.DBName), exc);
                    }
                }
                item.Group.StoreObject(item);
                modifiedObjects.Add(item);
            }

            return modifiedObjects;
        }

        public void ResetAllObjects()
        {
            // Resets every tracked object through its group, whether or not it is modified.
            foreach (var item in AllObjects)
            {
                if (item != null)
                {
                    item.Group.ResetObject(item);
                }
            }
        }

        public void DeleteAllOrphanControls()
        {
            foreach (var item in AllObjects)
            {
                if (item != null)
                {
                    item.DeleteOrphanControls();
                }
            }
        }

        /// <summary>
        /// The group creates an object dependent on the root. A null result leaves the aggregate
        /// unchanged and is passed back to the caller.
        /// </summary>
        public IFogObject AddNewDependentObject(IFogObjectGroup objectGroup)
        {
            var newObject = objectGroup.CreateNewDependentObject(Root);
            if (newObject == null)
            {
                return null;
            }

            AddObject(newObject);
            return newObject;
        }

        public bool IsControlInstantiatedForObject(IFogObject fogObject)
        {
            bool instantiationStatus;
            // Objects that were never added throw ArgumentOutOfRangeException instead of reporting
            // false, so an untracked object cannot be mistaken for one without a control.
            if (!ControlInstantiantionStatus.TryGetValue(fogObject, out instantiationStatus))
            {
                throw new ArgumentOutOfRangeException("fogObject", "Object is not inside aggregate");
            }
            return instantiationStatus;
        }

        public Control InstantiateControlForObject(IFogObject fogObject)
        {
            if (IsControlInstantiatedForObject(fogObject))
            {
                throw new InvalidOperationException("Control is instntiated for this object already");
            }
            // The flag is set before the control is created. If CreateAndStoreNewControl throws,
            // the object still counts as having a control and a second attempt is refused.
            ControlInstantiantionStatus[fogObject] = true;
            return fogObject.CreateAndStoreNewControl();
        }

        public int Count
        {
            get { return AllObjects.Count; }
        }

        public bool IsOriginObject(IFogObject fogObject)
        {
            // This compares references, since == on interface types cannot be overloaded.
            return (Root == fogObject);
        }

        /// <summary>
        /// Lists the root group's associated groups without repeats, in first-seen order. The
        /// root's own group appears only if it is among them.
        /// </summary>
        public IList<IFogObjectGroup> GetObjectGroupsInvolved()
        {
            var list = new List<IFogObjectGroup>();

            // Collects all groups associated with the group of the root object
            foreach (var possibleGroup in Root.Group.AssociatedGroups)
            {
                if (!list.Contains(possibleGroup))
                {
                    list.Add(possibleGroup);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns all objects within the aggregate that belong to the specified object group.
        /// </summary>
        /// <param name="group">The object group.</param>
        /// <returns>All objects in the aggregate that belong to the specified object group.</returns>
        public IEnumerable<IFogObject> GetInvolvedObjectsForGroup(IFogObjectGroup group)
        {
            // Matches objects by group name, not by group reference. The query is lazy, so it
            // reflects AllObjects at enumeration time, and adding objects while enumerating makes
            // the List enumeration throw.
            return AllObjects.Where(obj => obj.Group.GroupName == group.GroupName);
        }
    }
}
