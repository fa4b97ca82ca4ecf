/*
 * Treats two domain changes as the same entry when their domain names match, so that hash-based
 * collections keep one change per domain; IsNew is a flag carried along and plays no part in
 * equality.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    class DomainChange
    {
        public DomainChange(String domainName)
        {
            // A null name is rejected here because GetHashCode and Equals both depend on
            // DomainName.
            if (domainName == null)
            {
                throw new ArgumentNullException("domainName");
            }
            DomainName = domainName;
        }

        public String DomainName { get; private set; }
        public bool IsNew { get; set; }


        public override int GetHashCode()
        {
            return DomainName.GetHashCode();
        }
        /// <summary>
        /// The names are compared with string ==, which is ordinal and case-sensitive, so "Roads"
        /// and "ROADS" count as different domains.
        /// </summary>
        public override bool Equals(object obj)
        {
            var that = obj as DomainChange;
            if (that == null)
            {
                return false;
            }
            return DomainName == that.DomainName;
        }
    }
}
