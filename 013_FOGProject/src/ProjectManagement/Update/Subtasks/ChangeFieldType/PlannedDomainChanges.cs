/*
 * A set of planned domain changes that also indexes their domain names, so ShouldUpdateDomain is a
 * name lookup. Adding a second change with the same domain name keeps a single name entry.
 * Enumeration returns the stored changes in no guaranteed order.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    class PlannedDomainChanges : IEnumerable<DomainChange>
    {
        private readonly HashSet<DomainChange> m_domains = new HashSet<DomainChange>();
        private readonly HashSet<string> m_domainNames = new HashSet<string>();

        public void Add(DomainChange domainChange)
        {
            m_domains.Add(domainChange);
            m_domainNames.Add(domainChange.DomainName);
        }

        /// <summary>
        /// A null domain never needs updating, and a domain matches a planned change only by its
        /// exact name.
        /// </summary>
        public bool ShouldUpdateDomain(IDomain domain)
        {
            return domain != null && m_domainNames.Contains(domain.Name);
        }

        public IEnumerator<DomainChange> GetEnumerator()
        {
            return m_domains.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
