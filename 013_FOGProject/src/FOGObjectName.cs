/*
 * Identifies an object by its group plus either an OID or a string ID, and resolves it through
 * that group. FOGObjectNameSelection collects such names into one list per group name. A separate
 * list keeps the group names in the order they were first added. Equality ignores which identifier
 * was used to build a name: two names are equal when their group names match and either OID or ID
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Stores name of FOG object for futher retriveing of this object from the structure
    /// </summary>
    [DebuggerDisplay("OID: {OID} | ID: {!string.IsNullOrEmpty(ID) ? ID : \"empty\"}")]
    public class FOGObjectName : IFOGObjectName
    {
        /// <summary>
        /// A negative oid makes GetObject look the object up by id instead.
        /// </summary>
        public FOGObjectName(string id, int oid, IFogObjectGroup parentGroup)
        {
            ID = id;
            OID = oid;
            ParentGroup = parentGroup;
        }
        public int OID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// Group where this object is stored
        /// </summary>
        public IFogObjectGroup ParentGroup { get; private set; }

        /// <summary>
        /// Returns null when there is no parent group. Otherwise a negative OID selects the ID
        /// lookup, and any other OID the OID lookup.
        /// </summary>
        public IFogObject GetObject()
        {
            if (ParentGroup != null)
            {
                if(OID < 0)
                    return ParentGroup.GetObject(ID);
                return ParentGroup.GetObject(OID);
            }
            return null;
        }
        /// <summary>
        /// The names of the objects of the given group associated with this object.
        /// </summary>
        public IFogGroupObjectNamesList GetAssociatedNames(string groupName)
        {
            // Passes a one-element list holding this name. It throws NullReferenceException when
            // ParentGroup is null, because there is no null check here.
            return ParentGroup.GetAssociatedNames(new FogGroupObjectNamesList { this }, groupName);
        }
        /// <summary>
        /// The same lookup as GetAssociatedNames without this name itself, so a path that starts
        /// with the object's own group does not link the object to itself.
        /// </summary>
        public IFogGroupObjectNamesList GetGeometricallyLinkedObjects(string groupName)
        {
            IFogGroupObjectNamesList names = GetAssociatedNames(groupName);
            names.Remove(this);
            return names;
        }
        /// <summary>
        /// Example: in the same group, a name with OID 7 and no ID equals one with OID 7 and ID
        /// "P1". Two names that both have OID -1 are equal only through a non-empty, matching ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is IFOGObjectName))
                return false;
            IFOGObjectName other = (IFOGObjectName)obj;
            string otherGroupName = other.ParentGroup != null ? other.ParentGroup.GroupName : null;
            string groupName = ParentGroup != null ? ParentGroup.GroupName : null;
            return otherGroupName == groupName
                && ((other.OID >= 0 && other.OID == OID) || (!string.IsNullOrEmpty(other.ID) && other.ID == ID));
        }
        /// <summary>
        /// Hashes only the group name, since equal names may differ in OID or ID; names without a parent group all hash to
        /// zero.
        /// </summary>
        public override int GetHashCode()
        {
            if (ParentGroup == null)
                return 0;

            return ParentGroup.GroupName.GetHashCode();
        }
    }

    /// <summary>
    /// The dictionary gives lookup by group name. m_groupNames keeps the first-seen order of groups
    /// for Count, GroupNames and Include.
    /// </summary>
    [DebuggerDisplay("Group count: {m_namesByGroup.Count}")]
    public class FOGObjectNameSelection : IFOGObjectNameSelection
    {
        public int Count
        {
            get
            {
                // Sums the list sizes of every group. It costs one dictionary lookup per group on
                // each call.
                return m_groupNames.Sum(groupName => m_namesByGroup[groupName].Count);
            }
        }
        /// <summary>
        /// The ignoreParentManholes check only runs when no list exists yet for the group. Once a
        /// "Manhole" list is present, later names from that group are added regardless of the flag.
        /// name.ParentGroup must not be null.
        /// </summary>
        public void Add(IFOGObjectName name, bool ignoreParentManholes)
        {
            IFogGroupObjectNamesList namesList;
            if (!m_namesByGroup.TryGetValue(name.ParentGroup.GroupName, out namesList))
            {
                if (ignoreParentManholes && name.ParentGroup.GroupName == "Manhole")
                    return;

                namesList = new FogGroupObjectNamesList();
                m_namesByGroup.Add(name.ParentGroup.GroupName, namesList);
                m_groupNames.Add(name.ParentGroup.GroupName);
            }
            namesList.Add(name);
        }

        public void Add(IFOGObjectName name)
        {
            Add(name, false);
        }
        /// <summary>
        /// Adds each name with the flag off, so names from the "Manhole" group are kept.
        /// </summary>
        public void Add(ICollection<IFOGObjectName> names)
        {
            foreach(IFOGObjectName name in names)
                Add(name);
        }
        public void Add(IFogGroupObjectNamesList names)
        {
            foreach (IFOGObjectName name in names)
                Add(name);
        }
        /// <summary>
        /// Returns false for a group that has never been added, without consulting any list.
        /// </summary>
        public bool Contains(IFOGObjectName name)
        {
            IFogGroupObjectNamesList namesList;
            if (!m_namesByGroup.TryGetValue(name.ParentGroup.GroupName, out namesList))
                return false;

            return namesList.Contains(name);
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made through it change this
        /// selection. Returns null for an unknown group.
        /// </summary>
        public IFogGroupObjectNamesList GetAllFromGroup(string groupName)
        {
            IFogGroupObjectNamesList namesList;
            if (!m_namesByGroup.TryGetValue(groupName, out namesList))
                return null;

            return namesList;
        }
        /// <summary>
        /// Returns null when the group is unknown; otherwise the group's list decides the result.
        /// </summary>
        public IFOGObjectName Get(int oid, string groupName)
        {
            IFogGroupObjectNamesList namesList;
            if (!m_namesByGroup.TryGetValue(groupName, out namesList))
                return null;

            return namesList.Get(oid);
        }
        public IFOGObjectName Get(string id, string groupName)
        {
            IFogGroupObjectNamesList namesList;
            if (!m_namesByGroup.TryGetValue(groupName, out namesList))
                return null;

            return namesList.Get(id);
        }
        /// <summary>
        /// Exposes the internal list. Adding or removing entries through it would leave it out of
        /// step with the dictionary.
        /// </summary>
        public IList<string> GroupNames
        {
            get { return m_groupNames; }
        }
        /// <summary>
        /// A null selection is ignored. Names are copied through Add with the flag off, so no group
        /// is filtered out.
        /// </summary>
        public void Include(IFOGObjectNameSelection otherSelection)
        {
            if (otherSelection != null)
            {
                foreach (string groupName in otherSelection.GroupNames)
                {
                    foreach (IFOGObjectName name in otherSelection.GetAllFromGroup(groupName))
                        Add(name);
                }
            }
        }
        /// <summary>
        /// Both collections must be cleared together, because Count and Include walk m_groupNames
        /// and index the dictionary with each entry.
        /// </summary>
        public void Clear()
        {
            m_namesByGroup.Clear();
            m_groupNames.Clear();
        }
        private readonly Dictionary<string, IFogGroupObjectNamesList> m_namesByGroup
            = new Dictionary<string, IFogGroupObjectNamesList>();

        private readonly List<string> m_groupNames = new List<string>();
    }
}
