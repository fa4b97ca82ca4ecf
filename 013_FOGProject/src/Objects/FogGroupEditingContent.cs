/*
 * Keeps one group-editing description for each structure element that allows group editing, keyed
 * by element name without regard to case, and saves them all inside one workspace edit operation.
 * Set EditedObjectFactory before calling Initialize, because each description copies the factory
 * value at the moment it is created. Save raises GroupSaving and GroupSaved around each group's
 * save.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Properties;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.Objects
{
    sealed class FogGroupEditingContent :
        IFogGroupEditingContent,
        IEnumerable<IFogElementGroupEditing>
    {
        #region Members

        private readonly IFogStructure m_structure;
        private readonly Dictionary<string, IFogElementGroupEditing> m_groupDescriptions;

        #endregion

        public FogGroupEditingContent(IFogStructure structure)
        {
            m_structure = structure;
            m_groupDescriptions = new Dictionary<string, IFogElementGroupEditing>(StringComparer.InvariantCultureIgnoreCase);
        }

        #region Implementation of IFogGroupEditingContent

        public event GroupEditingGroupSaved GroupSaved;

        public event GroupEditingGroupSaving GroupSaving;

        public IFogGroupEditedObjectFactory EditedObjectFactory {get;set;}

        /// <summary>
        /// Dictionary.Add throws ArgumentException if Initialize is called a second time, or if two
        /// elements have names that differ only in case.
        /// </summary>
        public void Initialize()
        {
            foreach (IFogElement element in m_structure.Elements)
            {
                if (element.IsAllowGroupEditing)
                {
                    m_groupDescriptions.Add(
                        element.InternalName,
                        new FogElementGroupEditing(element) { EditedObjectFactory = this.EditedObjectFactory });
                }
            }
        }

        /// <summary>
        /// A null or empty name, or an unknown one, returns null.
        /// </summary>
        public IFogElementGroupEditing GetObjectGroup(string groupName)
        {
            IFogElementGroupEditing group = null;

            if (!String.IsNullOrEmpty(groupName))
                m_groupDescriptions.TryGetValue(groupName, out group);

            return group;
        }

        /// <summary>
        /// StopEditing runs only after every group has saved. An exception from any group or event
        /// handler aborts the whole operation, including groups already saved, and is then
        /// rethrown.
        /// </summary>
        public void Save()
        {
            var editOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editOperation.StartEditing();

            try
            {
                DoSave();
                editOperation.StopEditing(Resources.GROUP_EDITING_OPERATION);
            }
            catch (Exception)
            {
                editOperation.AbortEditing();
                throw;
            }
        }

        private void DoSave()
        {
            foreach (var groupDescription in m_groupDescriptions.Values)
            {
                OnGroupSaving(groupDescription);
                groupDescription.Save();
                OnGroupSaved(groupDescription);
            }
        }

        private void OnGroupSaved(IFogElementGroupEditing objectGroupEditingDescription)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a call on null.
            var handler = GroupSaved;
            if (handler != null)
                handler(objectGroupEditingDescription);
        }

        private void OnGroupSaving(IFogElementGroupEditing objectGroupEditingDescription)
        {
            var handler = GroupSaving;
            if (handler != null)
                handler(objectGroupEditingDescription);
        }

        #endregion
        #region Implementation of IEnumerable<IFogElementGroupEditing>

        /// <summary>
        /// Changing the dictionary, for example by calling Initialize, while this enumerator is in
        /// use makes the enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<IFogElementGroupEditing> GetEnumerator()
        {
            return m_groupDescriptions.Values.GetEnumerator();
        }

        #endregion
        #region Implementation of IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
